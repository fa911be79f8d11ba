using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using DomainModel.ParameterModel.Definitions;
using DomainModel.ParameterModel.Parameter;
using ExchangeData.Enums;
using ExchangeData.DeviceIdentity;
using ExchangeData.Objects;
using ExchangeData.TLV;
using log4net;

namespace DomainModel.ParameterModel
{
	/// <summary>
	/// Diese Klasse enthält alle für die GUI benötigten Methoden und Variablen. Diese kann genutzt werden,
	/// um die aktuellen Werte abzufragen, auf Defaultwerte umzuschalten und von der GUI aus veränderte
	/// Werte wieder zurückzunehmen.
	/// </summary>
	internal class ContextModel
	{
		/// <summary>
		/// The logger
		/// </summary>
		private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Lookuptable mit allen verfügbaren Parametern
		/// </summary>
		private readonly BaseLookup _lookup;

		/// <summary>
		/// Flag, welches zwischen I:E Verhältnis und Inspirationszeit unterscheidet.
		/// </summary>
		private bool _useI2E;

		/// <summary>
		/// Flag für vereinfachtes Modell.
		/// Im vereinfachten Modell werden keine Abhängigkeiten geprüft.
		/// </summary>
		private readonly bool _simplifiedModel;

		[Flags]
		private enum Change
		{
			None = 0,
			/// <summary>
			/// Es wurden Änderungen am Wert vorgenommen
			/// </summary>
			Value = 0x01,
			/// <summary>
			/// Es wurden Änderungen an den Limits vorgenommen
			/// </summary>
			Limits = 0x02,
			/// <summary>
			/// Es wurden änderungen an Parametern, die vor dem Aufruf bearbeitet wurden vorgenommen
			/// </summary>
			Recheck = 0x04
		}

		/// <summary>
		/// Initialisiert ein neues ContextModel
		/// </summary>
		/// <param name="identity"> Profil des angebundenen Gerätes</param>
		/// <param name="simplifiedModel"> flag für vereinfachtes Modell</param>
		/// <exception cref="InvalidOperationException"> throws Exception when Context model has invalid dependency point </exception>
		internal ContextModel(IDeviceIdentity identity, bool simplifiedModel)
		{
			_lookup = LookupFactory.GetLookup(identity);
			if (_lookup == null)
			{
				throw new NullReferenceException();
			}

			// Einheiten initialisieren
			if (_lookup.GetParameters().ContainsKey(DataName.PressureUnit))
			{
				// Index 2 reads the default. Judging by how AcceptChanges builds its tuples, index
				// 1 holds the accepted value and index 0 the pending edit.
				_lookup.PressureUnit = (ValuesPressureUnit)_lookup.GetParameter(DataName.PressureUnit).GetValue(2);
			}
			if (_lookup.GetParameters().ContainsKey(DataName.VolumeUnit))
			{
				_lookup.VolumeUnit = (ValuesVolumeUnit)_lookup.GetParameter(DataName.VolumeUnit).GetValue(2);
			}

			// Atemzeitverhältnis/Inspirationszeit selection initialisieren (a table without the
			// switch, e.g. a CPAP device, works with the inspiration time)
			_useI2E = (_lookup.GetParameter(DataName.ShowInspirationstimeAsRatio)?.GetValue(2) ?? 0) != 0;

			// StandardModell ist ohne Vereinfachung
			_simplifiedModel = simplifiedModel;

			// Initiale Überprüfung, Abhängigkeiten und Limits initialisieren
			if (CheckChanges(ValuesSetName.SetNotSet).HasValue)
			{
				Logger.Error("Ungültige Defaultwerte. Modellüberarbeitung nötig!");
				throw new InvalidOperationException();
			}

			// Änderungen übernehmen
			AcceptChanges();
		}

		/// <summary>
		/// Gibt eine Liste aller implementierten Parameterbezeichnungen zurück.
		/// </summary>
		/// <returns>Liste aller Parameterbezeichnungen.</returns>
		internal List<DataName> GetAllParameterNames()
		{
			return _lookup.GetParameters().Keys.ToList();
		}

		/// <summary>
		/// Gibt den aktuellen Wert eines gesuchten Parameters zurück.
		/// </summary>
		/// <param name="parameter">Gesuchter Parameter</param>
		/// <returns>Wert im ExchangeData.Data Format; Im Fehlerfall null</returns>
		internal Data GetParameter(DataName parameter)
		{
			var entry = _lookup.GetParameter(parameter);
			return entry?.GetExchangeData(1);
		}

		/// <summary>
		/// Gibt den Defaultwert eines gesuchten Parameters zurück.
		/// </summary>
		/// <param name="parameter">Gesuchter Parameter</param>
		/// <returns>Wert im ExchangeData.Data Format; Im Fehlerfall null</returns>
		internal Data GetParameterDefault(DataName parameter)
		{
			var entry = _lookup.GetParameter(parameter);
			return entry?.GetExchangeData(2);
		}

		/// <summary>
		/// Gibt die Liste von Parametern zurück, die für den angegebenen Parameter im aktuellen Modus möglich sind.
		/// </summary>
		/// <param name="parameter">Gesuchter Parameter</param>
		/// <returns>Liste von Parametern; Im Fehlerfall null</returns>
		internal List<DataName> GetParametersForCurrentMode(DataName parameter)
		{
			// Prüfen, ob der gesuchte Parameter die aktuelle Therapieart ist (TLV 129)
			if (Conversions.GetTlvTag(parameter) != TlvTag.TherapyModeStateID)
			{
				return null;
			}

			// Aktuellen Therapiemodus finden
			var therapyMode = _lookup.GetParameter(parameter);
			if (therapyMode == null)
			{
				return null;
			}

			// Alle möglichen Parameter für den Modus holen und in DataNames wandeln. 
			var tags = _lookup.GetTagsForMode((ValuesTherapyMode)therapyMode.GetValue(1));
			var names = new List<DataName>();
			foreach (var tag in tags)
			{
				var name = Conversions.GetDataName(tag, therapyMode.Group);
				// Tags that have no name in this parameter's group are dropped.
				if (name != DataName.NONE)
				{
					names.Add(name);
				}
			}
			return names;
		}

		/// <summary>
		/// Gibt die Zugriffsrechte für den angegebenen Parameter zurück.
		/// </summary>
		/// <param name="parameter">Gesuchter Parameter</param>
		/// <param name="userGroup">UserGroup für die Überprüfung der Rechte</param>
		/// <returns>Bits für <see cref="EnumParaAccessRights"/> gesetzt; Im Falle eines Fehlers wird kein Bit gesetzt</returns>
		internal EnumParaAccessRights GetAccessRights(DataName parameter, ParameterUserGroup userGroup)
		{
			return _lookup.GetAccessRights(parameter, userGroup);
		}

		/// <summary>
		/// Überprüft alle Parameter, die zur angegebenen Einstellungsgruppe gehören auf Gültigkeit.
		/// </summary>
		/// <param name="group"> Die Einstellungsgruppe; Default ist SetNotSet;</param>
		/// <returns>Wenn eine Gültigkeitsprüfung fehlschlägt, gibt die Methode den Parameter zurück, der den Fehlschlag verursacht; andernfalls null.</returns>
		/// <exception cref="InvalidOperationException"></exception>
		internal DataName? CheckChanges(ValuesSetName group = ValuesSetName.SetNotSet)
		{
			// The simplified model skips dependency resolution and validation entirely and always
			// reports success.
			if (_simplifiedModel)
			{
				return null;
			}
			var retry = true;
			var retryCounter = 10;
			var parameters = _lookup.GetParameters();
			var lastDependencyTag = TlvTag.None;

			// Prüft die Parameter so lange, bis keine Änderungen mehr stattgefunden haben
			for (; (retryCounter != 0) && retry; retryCounter--)
			{
				retry = false;
				foreach (var entry in parameters.Values.Where(parameter =>
					group == ValuesSetName.SetNotSet || parameter.Group == group))
				{
					if (!DependencyCheck(entry))
					{
						continue;
					}
					// Only the last parameter that changed in the final pass is logged, to help
					// trace a cycle.
					lastDependencyTag = entry.Tag;
					retry = true;
				}
			}

			// Überprüfung nach zu vielen Änderungswiederholungen
			if (retryCounter == 0 && retry)
			{
				Logger.Error("Programmabbruch: Schwerwiegender Fehler in den Abhängigkeiten. Letzter TLV-Tag: " + lastDependencyTag);
				throw new InvalidOperationException();
			}

			// Alle Parameter mit Änderung auf Gültigkeit prüfen
			foreach (var entry in parameters.Where(entry =>
				group == ValuesSetName.SetNotSet || entry.Value.Group == group))
			{
				var parameter = entry.Value;
				if (parameter.Validate())
				{
					continue;
				}
				Logger.Debug("Gültigkeitsprüfung gescheiteret. Verwerfe Änderungen. Verursachender TLV-Tag: " + parameter.Tag);
				// On the first parameter that fails validation, every pending change in the group
				// is discarded, including valid ones, and the name of that parameter is returned.
				DiscardChanges(group);
				return entry.Key;
			}
			return null;
		}

		/// <summary>
		/// Setzt alle änderungen zurück.
		/// </summary>
		/// <param name="group"> Die Einstellungsgruppe; Default ist SetNotSet;</param>
		internal void DiscardChanges(ValuesSetName group = ValuesSetName.SetNotSet)
		{
			// Parameter aus dem Lookup holen und jeden wo es benötigt wird löschen.
			foreach (
				var parameter in
					_lookup.GetParameters().Values.Where(parameter =>
						group == ValuesSetName.SetNotSet || parameter.Group == group))
			{
				parameter.DiscardChanges();
			}
		}

		/// <summary>
		/// Übernimmt alle Änderungen. Gibt eine Liste von Parametern zurück, welche vorher & nachher darstellt. 
		/// </summary>
		/// <param name="addLimitChanges">
		/// Wenn TRUE wird für Parameter mit geänderten Limits ein Eintrag mit NULL in die Rückgabeliste eingetragen, wenn der Wert nicht geändert wurde.
		/// </param>
		/// <param name="group"> Die Einstellungsgruppe; Default ist SetNotSet;</param>
		/// <returns>Liste von Parametern, die geändert wurden.  
		/// Item1 enthält den vorherigen, Item2 den neuen Wert. 
		/// Ein Eintrag NULL bedeutet geänderte Limits oder Einheiten. 
		/// Ist die Liste leer, hat sich die der Satz nicht geändert.</returns>
		internal Dictionary<DataName, Tuple<Data, Data>> AcceptChanges(bool addLimitChanges = false, ValuesSetName group = ValuesSetName.SetNotSet)
		{
			var changes = new Dictionary<DataName, Tuple<Data, Data>>();
			var parameters = _lookup.GetParameters();
			var pressureUnit = _lookup.PressureUnit;
			var volumeUnit = _lookup.VolumeUnit;
			var pressureChange = false;
			var volumeChange = false;
			var switchChange = false;

			foreach (var entry in parameters.Where(entry =>
				group == ValuesSetName.SetNotSet || entry.Value.Group == group))
			{
				var parameter = entry.Value;
				if (parameter.HasChange())
				{
					// Prüfen, ob der änderbare Parameter eine Einheit ist.
					switch (entry.Value.Tag)
					{
						case TlvTag.PressureUnitID:
							pressureUnit = (ValuesPressureUnit)parameter.GetValue(0);
							pressureChange = true;
							break;
						case TlvTag.VolumeUnitID:
							volumeUnit = (ValuesVolumeUnit)parameter.GetValue(0);
							volumeChange = true;
							break;
						case TlvTag.SwitchI2EActiveID:
							_useI2E = (parameter.GetValue(0)) != 0;
							switchChange = true;
							break;
						default:
							break;
					}
					// Item1 is the accepted value before this call and Item2 the pending value
					// that is about to be applied.
					changes[entry.Key] = Tuple.Create(parameter.GetExchangeData(1),
						parameter.GetExchangeData(0));
				}
				else if (addLimitChanges)
				{
					if ((parameter.GetMin(0) != parameter.GetMin(1)) ||
					    (parameter.GetMax(0) != parameter.GetMax(1)))
					{
						// Null marks a parameter whose limits moved while its value stayed the
						// same.
						changes[entry.Key] = null;
					}
				}
				// ApplyChanges runs for every parameter in the group, whether or not it changed.
				parameter.ApplyChanges();
			}

			// Gespeicherte Einheiten updaten, wenn sich Änderungen gemacht worden sind.
			if (pressureChange && (pressureUnit != _lookup.PressureUnit))
			{
				_lookup.PressureUnit = pressureUnit;
				foreach (var parameter in parameters.Keys.Where(parameter =>
					_lookup.GetDisplayFlags(parameter).HasFlag(Display.PressureValue) && !changes.ContainsKey(parameter)))
				{
					changes[parameter] = null;
				}
			}
			if (volumeChange && volumeUnit != _lookup.VolumeUnit)
			{
				_lookup.VolumeUnit = volumeUnit;
				foreach (var parameter in parameters.Keys.Where(parameter =>
					_lookup.GetDisplayFlags(parameter).HasFlag(Display.VolumeValue) && !changes.ContainsKey(parameter)))
				{
					changes[parameter] = null;
				}
			}

			if (switchChange && !_simplifiedModel)
			{
				// Bei wechsel von I:E beziehungsweise Inspirationszeit ist eine Überprüfung nötig, da es bei Abhängigkeiten direkt zu Werteänderungen komen kann.
				CheckChanges();

				// rekursiver Aufruf, wobei die Parameter die bereits von einer Abhängigkeit geändert wurden hinzugefügt werden.
				foreach (var entry in AcceptChanges(addLimitChanges: addLimitChanges))
				{
					// A null entry from the recursion never replaces an entry that is already
					// here, because a value change carries more information than a limits-only
					// marker.
					if (changes.ContainsKey(entry.Key))
					{
						if (entry.Value != null)
						{
							if (changes[entry.Key] != null)
							{
								// If the dependency pass brings the value back to what it was
								// before this accept, the value entry becomes null, so the caller
								// still refreshes the parameter but sees no value change.
								if ((changes[entry.Key].Item1 == entry.Value.Item2))
								{
									// Der Wert bleibt der selbe, wenn man das Parameter updatet
									changes[entry.Key] = null;
								}
								else
								{
									// Keeps the earliest previous value and the latest new value.
									// For example, 10→12 from the first pass plus 12→14 from the
									// recursion is reported as 10→14.
									changes[entry.Key] = Tuple.Create(changes[entry.Key].Item1, entry.Value.Item2);
								}
							}
							else
							{
								changes[entry.Key] = entry.Value;
							}
						}
					}
					else
					{
						changes[entry.Key] = entry.Value;
					}
				}
			}
			return changes;
		}

		/// <summary>
		/// uebergibt den Wert von GUI zur Kommunikation.
		/// </summary>
		/// <param name="parameter">Der TLV Tag des zu bearbeitenden Parameter</param>
		/// <param name="newValue">Der neue Wert</param>
		internal void SetValue(DataName parameter, Data newValue)
		{
			var entry = _lookup.GetParameter(parameter);
			if (entry == null)
			{
				Logger.Error("Der übergebene Parameter konnte nicht im LookupTable abgebildet werden.: " + parameter);
				throw new InvalidOperationException("Der übergebene Parameter konnte nicht im LookupTable abgebildet werden.: " + parameter);
			}
			// UserChange shields the value from later dependency-driven adjustments until the
			// change is accepted or discarded.
			entry.SetValue(newValue);
			entry.UserChange = true;
		}

		/// <summary>
		/// Setzt die Defaultwerte aller Parameter zurück.
		/// </summary>
		internal void RestoreDefault()
		{
			// The reset-model parameter itself is excluded from the reset.
			foreach (var entry in _lookup.GetParameters().Values.Where(i => i.Tag != TlvTag.ResetModelID))
			{
				entry.DefaultReset();

				// Ausgewählte Abhängigkeiten anpassen
				switch (entry.Tag)
				{
					case TlvTag.SwitchI2EActiveID:
						_useI2E = (entry.GetValue(2)) != 0;
						break;
					case TlvTag.PressureUnitID:
						_lookup.PressureUnit = (ValuesPressureUnit)entry.GetValue(2);
						break;
					case TlvTag.VolumeUnitID:
						_lookup.VolumeUnit = (ValuesVolumeUnit)entry.GetValue(2);
						break;
					default:
						break;
				}
				// Dependencies are resolved and accepted after each single reset, so each
				// parameter that follows is checked against defaults that are already settled.
				CheckChanges();
				AcceptChanges();
			}
		}


		/// <summary>
		/// Setzt die erlaubten Sprachen.
		/// </summary>
		/// <param name="allowedLanguages">Liste der erlaubten Sprachen.</param>
		internal void SetAllowedLanguages(int[] allowedLanguages)
		{
			_lookup.GetParameter(DataName.ActiveLanguageID).SetAllowedValues(allowedLanguages);
		}

		#region Private methods

		/// <summary>
		///  Überprüft die Abhängigkeiten eines Tags
		/// </summary>
		/// <param name="target">Parameter, für den die Abhängigkeiten überprüft werden sollen</param>
		/// <returns> Boolean. Gibt TRUE wenn sich der Tag geaendert hat andernfalls FALSE </returns>
		private bool DependencyCheck(BaseParameter target)
		{
			var dependency = _lookup.GetDependency(target.Tag);
			// 255 marks that no Dependency operation has been read yet. Reaching ResetLimit or
			// Execute before one makes those operations throw.
			var dependencyType = (DependencyType)255;
			var type = Change.None;
			var refValue = 0;
			var index = 0;
			var nextIndex = 0;

			if (dependency == null)
			{
				return false;
			}

			// Objektinternen Abhängigkeitsprüfungen
			switch (target.Tag)
			{
				// Wird die Inspirationszeit von außen geändert, liegt eine Abhängigkeit zum Atemverhältnis (Parameter 197) vor
				case TlvTag.InspirationTimeID:
					// The built-in I:E checks run before the byte program, so the program sees
					// limits they have already adjusted.
					type = type | CheckInspirationTime(target);
					break;

				// Wird der Parameter für das Atemverhältnis von außen geändert,
				// liegt eine Abhängigkeit vom Parameter 55 für die Inspirationszeit vor
				case TlvTag.ExpirationRatioID:
					type = type | CheckExpirationRatio(target);
					break;

				default:
					break;
			}
			while (index < dependency.Length)
			{
				// nextIndex always points past the current operation. Branching operations
				// overwrite it with the absolute target read from the program.
				nextIndex = nextIndex + _lookup.GetOperationLength((Operation)dependency[index]);

				switch ((Operation)dependency[index])
				{
					case Operation.Dependency:
						// Exportiere die Art der Abhängigkeit für das weitere Processing.
						dependencyType = (DependencyType)dependency[index + 1];
						index = nextIndex;
						break;

					case Operation.Execute:
						// Rufe die hinterlegte Methode auf und überprüfe das Limit.
						type = type | CallDependencyMethod(dependencyType, target, refValue);

						// Sprunge zum Ende der Case-Anweisung. Führt dazu,
						// dass die Anweisungen übersprungen werden die zu einem weiteren Methodenaufruf geführt hätten
						while ((nextIndex < dependency.Length) && (dependency[nextIndex] != 0))
						{
							nextIndex = nextIndex + _lookup.GetOperationLength((Operation)dependency[nextIndex]);
						}
						index = nextIndex;
						break;

					case Operation.ResetLimit:
						switch (dependencyType)
						{
							case DependencyType.ChangeMax:
								refValue = target.GetMax(2);
								break;
							case DependencyType.ChangeMin:
								refValue = target.GetMin(2);
								break;
							default:
								Logger.Error("Operation ResetMin mit inkompatibler Abhängigkeitsart verwendet: " + dependencyType);
								throw new InvalidOperationException();
						}
						index = nextIndex;
						break;

					case Operation.Jump:
						// Springe gemaess dem Sprung vor
						var jump = dependency[index + 1];
						// Jump targets are absolute offsets into the dependency array, not
						// relative distances.
						nextIndex = jump;
						index = jump;
						break;

					case Operation.ProcessRelation:
						// Verarbeite die nächste Beziehung
						ProcessRelations(target.Group, dependency, ref index, ref refValue);
						// ProcessRelations advances index itself past every chained relation
						// record, so execution resumes right after the chain.
						nextIndex = index;
						break;

					case Operation.OffsetReference:
						refValue += Conversions.GetInt32(dependency, index + 1, 2);
						index = nextIndex;
						break;

					case Operation.ScaleReference:
						refValue *= Conversions.GetInt32(dependency, index + 1, 2);
						// Runden
						refValue += 500;
						refValue /= 1000;
						index = nextIndex;
						break;

					case Operation.InvertReference:
						// The reference becomes the four-byte constant divided by the current
						// reference. A reference of zero at this point makes the integer division
						// throw.
						refValue = Conversions.GetInt32(dependency, index + 1, 4) / refValue;
						index = nextIndex;
						break;

					case Operation.ForceStep:
						// Stelle sicher, dass das Limit/Wert in der richtigen Schritteweite liegt.
						switch ((Relation)dependency[index + 1])
						{
							case Relation.SelectLower:
								refValue = Conversions.ForceStepToLower(target.GetStep(0), refValue);
								break;
							case Relation.SelectHigher:
								refValue = Conversions.ForceStepToUpper(target.GetStep(0), refValue);
								break;
							case Relation.SelectNearest:
								refValue = Conversions.ForceStepToNearest(target.GetStep(0), refValue);
								break;
							default:
								Logger.Error("Operation ForceStep mit inkompatibler Beziehungsart verwendet: " + (Relation)dependency[index + 1]);
								throw new InvalidOperationException();
						}
						index = nextIndex;
						break;

					case Operation.IsReference:
						switch ((Relation)dependency[index + 1])
						{
							case Relation.Negative:
								if (refValue >= 0)
								{
									// When the test fails, execution continues at the absolute
									// offset stored at index+2. When it passes, execution falls
									// through to the next operation.
									nextIndex = dependency[index + 2];
								}
								break;
							case Relation.Positive:
								if (refValue < 0)
								{
									nextIndex = dependency[index + 2];
								}
								break;
							case Relation.Zero:
								if (refValue != 0)
								{
									nextIndex = dependency[index + 2];
								}
								break;
							default:
								Logger.Error("Operation IsReference mit inkompatibler Beziehungsart verwendet: " + (Relation)dependency[index + 1]);
								throw new InvalidOperationException();
						}
						index = nextIndex;
						break;

					case Operation.IsMode:
						if (!IsModeActive(target.Group, (Mode)Conversions.GetInt32(dependency, index + 1, 2)))
						{
							// The mode mask occupies two bytes at index+1. The jump target for a
							// mode that is not active is at index+3.
							nextIndex = dependency[index + 3];
						}
						index = nextIndex;
						break;

					case Operation.IsSwitchActive:
						var pName = Conversions.GetDataName((TlvTag)Conversions.GetInt32(dependency, index + 1, 2), target.Group);
						// A switch that does not exist in this group counts as inactive, so the
						// jump is taken.
						if ((pName == DataName.NONE) || !_lookup.GetParameter(pName).IsSwitchActive(0))
						{
							nextIndex = dependency[index + 3];
						}
						index = nextIndex;
						break;

					case Operation.IsSwitchInactive:
						pName = Conversions.GetDataName((TlvTag)Conversions.GetInt32(dependency, index + 1, 2), target.Group);
						// A switch that does not exist in this group counts as inactive, so
						// execution falls through.
						if ((pName != DataName.NONE) && _lookup.GetParameter(pName).IsSwitchActive(0))
						{
							nextIndex = dependency[index + 3];
						}
						index = nextIndex;
						break;

					default:
						Logger.Error("Unbekannte Operation: " + (Operation)dependency[index]);
						throw new InvalidOperationException();
				}
			}

			if (type.HasFlag(Change.Value))
			{
				// DepChange marks a value as moved by a dependency rather than by the user.
				// ChangeMax and ChangeMin use this mark on later passes to follow the value back
				// toward the previous value.
				target.DepChange = true;
				return true;
			}
			// A Recheck without a value change still makes CheckChanges run another pass.
			return type.HasFlag(Change.Recheck);
		}

		/// <summary>
		/// Überprüft die Abhängigkeiten der Inspirationszeit vom Atemzeitverhältnis nach mit Hilfe des übergeben Parameter.
		/// </summary>
		/// <param name="target"> zu überprüfender Parameter </param>
		/// <returns></returns>
		private Change CheckInspirationTime(BaseParameter target)
		{
			var expRatioName = Conversions.GetDataName(TlvTag.ExpirationRatioID, target.Group);
			var respirationRateName = Conversions.GetDataName(TlvTag.RespRateID, target.Group);
			var modeName = Conversions.GetDataName(TlvTag.TherapyModeStateID, target.Group);
			var type = Change.None;

			// Prüfen ob Atemzeitverhältnis, Atemfrequenz und der TherapieModus vorhanden sind.
			if ((expRatioName == DataName.NONE) || (respirationRateName == DataName.NONE) || (modeName == DataName.NONE))
			{
				return type;
			}
			var expRatio = _lookup.GetParameter(expRatioName);
			var rate = _lookup.GetParameter(respirationRateName).GetValue(0);
			var expRatioMax = expRatio.GetMax(2);
			// One step is added to the minimum of the opposite parameter. The same is done for
			// this parameter's own minimum in inspTimeResetMin, so the lowest raw value stays
			// reserved.
			var expRatioMin = expRatio.GetMin(2) + expRatio.GetStep(2);
			var inspTimeStep = target.GetStep(0);

			// Berechnen welche Inspirationszeiten die aktuelle Expirationsratenmax und -min entsprechen.
			var inspTimeMax = (int)Conversions.ForceStepToNearest(inspTimeStep, Conversions.ExpRatioToInspTime(expRatioMax, rate));
			var inspTimeMin = (int)Conversions.ForceStepToNearest(inspTimeStep, Conversions.ExpRatioToInspTime(expRatioMin, rate));
			var inspTimeResetMin = target.GetMin(2) + target.GetStep(2);

			// Wenn Therapiemode = PSIMV
			if (_lookup.GetParameter(modeName).GetValue(0) == (int)ValuesTherapyMode.TherapyMode_PSV)
			{
				if (target.GetSwitchType(0) == SwitchType.NoSwitch)
				{
					// Eben noch eventuell ausgeschaltete Abhängigkeit an.
					target.SetMin(inspTimeResetMin);
					target.SetMax(target.GetMax(2));
					target.EnableSwitch();

					// Eine Abhängigkeit hat den Wert geändert, ein Benutzer hat ihn aber noch nicht.
					if (target.DepChange && (!_useI2E) && !target.UserChange)
					{
						target.StepDown();
						return Change.Value;
					}
					return Change.Recheck;
				}
			}
			else if (target.DisableSwitch())
			{
				return Change.Value;
			}

			// Limits und Werten anpassen, wenn eine Abhängigkeit deaktiviert wurde
			if (_useI2E || (target.UserChange && (target.GetValue(0) == target.GetMin(2))))
			{
				// Standart Limits laden
				target.SetMin(inspTimeResetMin);
				target.SetMax(target.GetMax(2));

				// Ist das I:E Verhältnis ausgeschaltet, wird das Minimum der Inspirationszeit verwendet,
				// andernfalls die aus dem I:E Verhältnis berechnete Inspirationszeit.
				var insptime4expratio = expRatio.IsSwitchActive(0) ? target.GetMin(2) : Conversions.ForceStepToNearest(inspTimeStep, Conversions.ExpRatioToInspTime(expRatio.GetValue(0), rate));
				if (target.GetValue(0) != insptime4expratio)
				{
					if (!target.UserChange)
					{
						target.SetValue(insptime4expratio);
						type = type | Change.Value;
					}
				}
			}
			else
			{
				// Stelle sicher, daß die Umrechnung des aktuellen Min/Max nicht zu einer überschreitung der Atemzeitverhältnis Grenzen führt.
				if (Conversions.InspTimeToExpRatio(inspTimeMin, rate) < expRatioMin)
				{
					// Snapping to the step can push the converted value just past the ratio
					// limits, so the limit is moved inward by one step.
					inspTimeMin = (int)(inspTimeMin + inspTimeStep);
				}

				if (Conversions.InspTimeToExpRatio(inspTimeMax, rate) > expRatioMax)
				{
					inspTimeMax = (int)(inspTimeMax - inspTimeStep);
				}

				// Limits in Grenzen setzen
				if (inspTimeMin < inspTimeResetMin)
				{
					inspTimeMin = (int)inspTimeResetMin;
				}
				// Limits anpassen
				type = type | ChangeMin(target, inspTimeMin);
				type = type | ChangeMax(target, inspTimeMax);
			}
			return type;
		}

		/// <summary>
		/// Überprüft die Abhängigkeiten des Atemzeitverhältnisses mit Hilfe des übergeben Parameter.
		/// </summary>
		/// <param name="target"> zu überprüfender Parameter </param>
		/// <returns></returns>
		private Change CheckExpirationRatio(BaseParameter target)
		{
			var inspTimeName = Conversions.GetDataName(TlvTag.InspirationTimeID, target.Group);
			var respirationRateName = Conversions.GetDataName(TlvTag.RespRateID, target.Group);
			var modeName = Conversions.GetDataName(TlvTag.TherapyModeStateID, target.Group);
			var type = Change.None;

			// Prüfen ob Inspirationszeit, Atemfrequenz und der TherapieModus vorhanden sind.
			if ((inspTimeName == DataName.NONE) || (respirationRateName == DataName.NONE) || (modeName == DataName.NONE))
			{
				return type;
			}

			var inspTime = _lookup.GetParameter(inspTimeName);
			var rate = _lookup.GetParameter(respirationRateName).GetValue(0);
			var inspTimeMax = inspTime.GetMax(2);
			var inspTimeMin = inspTime.GetMin(2) + inspTime.GetStep(2);
			var expRatioStep = target.GetStep(0);

			// Berechnen welche Atemzeitverhältnis Werte den aktuellen Inspirationsmax und min entspricht.
			var expRatioMax = (int)Conversions.ForceStepToNearest(expRatioStep, Conversions.InspTimeToExpRatio(inspTimeMax, rate));
			var expRatioMin = (int)Conversions.ForceStepToNearest(expRatioStep, Conversions.InspTimeToExpRatio(inspTimeMin, rate));
			var expRatioResetMin = target.GetMin(2) + target.GetStep(2);

			// Wenn Therapiemode = PSIMV
			if (_lookup.GetParameter(modeName).GetValue(0) == (int)ValuesTherapyMode.TherapyMode_PSV)
			{
				if (target.GetSwitchType(0) == SwitchType.NoSwitch)
				{
					// Eine eben noch eventuell ausgeschaltete Abhängigkeit muss angeschaltet werden.
					target.SetMin(expRatioResetMin);
					target.SetMax(target.GetMax(2));
					target.EnableSwitch();

					// Abhängigkeit hat soeben den wert geändert, der benutzer aber noch nicht.
					if (target.DepChange && _useI2E && !target.UserChange)
					{
						target.StepDown();
						return Change.Value;
					}
					return Change.Recheck;
				}
			}
			else if (target.DisableSwitch())
			{
				return Change.Value;
			}

			// Limits und Werten anpassen, wenn eine Abhängigkeit deaktiviert wurde
			if (!_useI2E || (target.UserChange && (target.GetValue(0) == target.GetMin(2))))
			{
				// Wiederherstellung der Standardlimits
				target.SetMin(expRatioResetMin);
				target.SetMax(target.GetMax(2));
				// Ist die Inspirationszeit ausgeschaltet, wird das Minimum des Atemzeitverhältnisses verwendet,
				// andernfalls das aus der Inspirationszeit berechnete Atemzeitverhältnis.
				var expratio4inspTime = inspTime.IsSwitchActive(0) ? target.GetMin(2) : Conversions.ForceStepToNearest(expRatioStep, Conversions.InspTimeToExpRatio(inspTime.GetValue(0), rate));
				if (target.GetValue(0) != expratio4inspTime)
				{
					if (!target.UserChange)
					{
						target.SetValue(expratio4inspTime);
						type = type | Change.Value;
					}
				}
			}
			else
			{
				// Stelle sicher das die Umrechnung des aktuellen Min/Max nicht zu einer überschreitung der Inspirationszeit Grenzen führt.
				if (Conversions.ExpRatioToInspTime(expRatioMin, rate) < inspTimeMin)
				{
					expRatioMin = (int)(expRatioMin + expRatioStep);
				}
				if (Conversions.ExpRatioToInspTime(expRatioMax, rate) > inspTimeMax)
				{
					expRatioMax = (int)(expRatioMax - expRatioStep);
				}
				// Limits in Grenzen setzen
				if (expRatioMin < expRatioResetMin)
				{
					expRatioMin = (int)expRatioResetMin;
				}
				// Änderungen auf Limits ausführen
				type = type | ChangeMin(target, expRatioMin);
				type = type | ChangeMax(target, expRatioMax);
			}
			return type;
		}

		/// <summary>
		/// Ruft die Methode auf, die mit dem übergebenen Dependency Type verknüpft ist.
		/// </summary>
		/// <param name="type"> Type der Abhängigkeit. </param>
		/// <param name="target"> zu überprüfender Parameter </param>
		/// <param name="refValue"> Der mittels Operationen und Beziehungen ermittelten Wert des Referenzparameters</param>
		/// <returns>Enum, welches die erforderlichen Änderungen angibt. <see cref="Change" />
		/// </returns>
		private static Change CallDependencyMethod(DependencyType type, BaseParameter target, int refValue)
		{
			switch (type)
			{
				case DependencyType.ChangeMax:
					return ChangeMax(target, refValue);
				case DependencyType.ChangeMin:
					return ChangeMin(target, refValue);
				case DependencyType.RaiseValue:
					return RaiseValue(target, refValue);
				case DependencyType.LowerValue:
					return LowerValue(target, refValue);
				default:
					throw new InvalidEnumArgumentException();
			}
		}

		/// <summary>
		/// Ändert das Maximum des übergebenen Parameters.
		/// </summary>
		/// <param name="target"> zu überprüfender Parameter </param>
		/// <param name="refValue"> Referenzwert. </param>
		/// <returns>Enum, welches die erforderlichen Änderungen angibt. siehe <see>
		///         <cref>DomainModel.ParameterModel.ContextModel.Change</cref>
		///     </see>
		/// </returns>
		private static Change ChangeMax(BaseParameter target, int refValue)
		{
			var type = Change.None;
			var min = target.GetMin(2);
			var max = target.GetMax(2);
			var current = target.GetValue(0);
			var previous = target.GetValue(1);
			// A reference equal to the absolute minimum, while the switch is inactive, pins both
			// the maximum and, unless the user edited it, the value to that minimum.
			if ((target.GetSwitchType(0) != SwitchType.NoSwitch) &&
			    (refValue == min) && !target.IsSwitchActive(0))
			{
				target.SetMax(refValue);
				// Nur möglich, wenn dieser Parameter NICHT vom Benutzer geändert wurde.
				if (!target.UserChange)
				{
					target.SetValue(refValue);
					return Change.Value;
				}
				return Change.Limits;
			}

			// Setze Limits wenn das max kleiner als das min ist.
			if (refValue < min)
			{
				refValue = (int)min;
			}
			// Setze Limits wenn das max grösser als das maximum ist
			if (refValue > max)
			{
				refValue = (int)max;
			}
			// Wenn das max sich änderte, melde Limitanpassungen
			if (target.GetMax(0) != refValue)
			{
				target.SetMax(refValue);
				type = type | Change.Limits;
			}

			// Ziel nicht anpassen, wenn der Benutzer den Wert bereits geändert hat.
			if (target.UserChange)
			{
				return type;
			}
			// Setze das aktuelle Wert auf das refWert, wenn der Wert groesser als den refWert (max) ist.
			if (current > refValue)
			{
				target.SetValue(refValue);
				type = type | Change.Value;
			}
			// Setze das aktuelle Wert auf das Min von previous und refValue, wenn current kleiner als refValue und kleiner als previous ist und eine Abhängigkeit das Ziel geändert hat.
			else if ((current < refValue) && (current < previous) && target.DepChange /* Abhängigkeit hat den Limit geändert*/)
			{
				target.SetValue((refValue > previous) ? (previous) : refValue);
				type = type | Change.Value;
			}
			return type;
		}

		/// <summary>
		/// Ändert das Minimum des übergebenen Parameters.
		/// </summary>
		/// <param name="target"> zu überprüfender Parameter </param>
		/// <param name="refValue"> Referenzwert. </param>
		/// <returns>Enum, welches die erforderlichen Änderungen angibt. <see cref="Change" />
		/// </returns>
		private static Change ChangeMin(BaseParameter target, int refValue)
		{
			var type = Change.None;
			var min = target.GetMin(2);
			var max = target.GetMax(2);
			var step = target.GetStep(0);
			var current = target.GetValue(0);
			var prev = target.GetValue(1);

			// Setze Limits wenn das min grösser als das Maximum ist.
			if (refValue > max + step)
			{
				refValue = (int)(max + step);
			}

			// Setze Limits wenn das min kleiner als das Minimum ist
			if (refValue < min)
			{
				refValue = (int)min;
			}

			if (target.GetSwitchType(0) != SwitchType.NoSwitch)
			{
				// A minimum one step above the maximum, while the switch is inactive, is applied
				// as is. Unless the user edited the value, the value is first set to the old
				// minimum.
				if ((refValue == max + step) && !target.IsSwitchActive(0))
				{
					// Prüfen, ob dieser Parameter NICHT vom Benutzer geändert wurde und wenn nicht, Wert setzen.
					if (!target.UserChange)
					{
						target.SetValue(target.GetMin(0)); // activate to reset value
						target.SetMin(refValue); // change limits
						return Change.Value;
					}
					else
					{
						target.SetMin(refValue);
						return Change.Limits;
					}
				}
				// When the minimum is still at its absolute value and the switch is active, a
				// dependency-driven change moves both the minimum and the value to the reference.
				if ((target.GetMin(0) == min) && (refValue <= max) && target.IsSwitchActive(0) &&
				    target.DepChange && !target.UserChange)
				{
					target.SetMin(refValue);
					target.SetValue(refValue);
					return Change.Value;
				}
			}
			else
			{
				// With default limits the step is not added when the stored minimum is compared
				// with the reference below.
				step = 0; // Dies gilt für Inspirationszeit um den nächst höheren Wert zu berechnen.
			}
			// Wenn current kleiner refValue ist und current nicht vom benutzer geändert ist und wenn current nicht inaktiv ist => setze current auf refValue
			if ((current < refValue) && !target.UserChange && !target.IsSwitchActive(0))
			{
				target.SetValue(refValue);
				type = type | Change.Value;
			}
			// Wenn Änderungslimit nicht gleich refValue ist => setze das limit auf refValue
			if ((target.GetMin(0) + step) != refValue)
			{
				target.SetMin(refValue);
				type = type | Change.Limits;
			}
			// Wenn current immernoch groesser als refValue ist und groesser als previous ist, current ist noch nicht von der GUI geaendert und eine Abhängigkeit fuehrt zur Anderung => setze den Wert das Ziel auf refValue oder prev
			if ((current > refValue) && (current > prev) && target.DepChange && !target.UserChange)
			{
				target.SetValue((refValue < prev) ? (prev) : refValue);
				type = type | Change.Value;
			}
			return type;
		}

		/// <summary>
		/// Erhöht den Wert des übergebenen Ziels.
		/// </summary>
		/// <param name="target"> zu überprüfender Parameter </param>
		/// <param name="refValue"> Referenzwert. </param>
		/// <returns>Enum, welches die erforderlichen Änderungen angibt. <see cref="Change" />
		/// </returns>
		private static Change RaiseValue(BaseParameter target, int refValue)
		{
			// Keine Änderung, wenn der Benutzer den Wert bereits geändert hat.
			if (target.UserChange)
			{
				return Change.None;
			}
			// The target is set one step above the reference. This applies only if it is not
			// already there and the result is not below the previous value.
			refValue += target.GetStep(0);
			if ((target.GetValue(0) != refValue) && (refValue >= target.GetValue(1)))
			{
				target.SetValue(refValue);
				return Change.Value;
			}
			return Change.None;
		}

		/// <summary>
		/// Verringert den Wert des übergebenen Zielparameters.
		/// </summary>
		/// <param name="target"> zu überprüfender Parameter </param>
		/// <param name="refValue"> Referenzwert. </param>
		/// <returns>Enum, welches die erforderlichen Änderungen angibt. <see cref="Change" />
		/// </returns>
		private static Change LowerValue(BaseParameter target, int refValue)
		{
			if (target.UserChange)
			{
				return Change.None;
			}
			// The target is set one step below the reference. This applies only if it is not
			// already there and the result is not above the previous value.
			refValue -= target.GetStep(0);
			if ((target.GetValue(0) != refValue) && (refValue <= target.GetValue(1)))
			{
				target.SetValue(refValue);
				return Change.Value;
			}

			return Change.None;
		}

		/// <summary>
		/// Verarbeitet Beziehungen zwischen Parametern.
		/// Warnung: Das Limit des Zielparameters wird mit Hilfe der übergebenen Werte berechnet.
		/// </summary>
		/// <param name="group"> Gruppenzahl. </param>
		/// <param name="dependency"> Abhängigkeiten. </param>
		/// <param name="index"> index. </param>
		/// <param name="refValue"> Referenzwert. </param>
		private void ProcessRelations(ValuesSetName group, byte[] dependency, ref int index, ref int refValue)
		{
			var relationship = Relation.NoRelation;
			do
			{
				var prevRelationship = relationship;
				int comparison;
				var objectNameIndex = (TlvTag)Conversions.GetInt32(dependency, index + 1, 2);
				var valueType = (Value)dependency[index + 3];
				// The relation stored in this record is not applied here. It combines this
				// record's value with the value of the next record, and NoRelation ends the chain.
				// For example, A(Difference) B(NoRelation) yields A - B.
				relationship = (Relation)dependency[index + 4];

				// Überprüfe, ob Vergleich mit eigenem oder fremden Wert
				if (objectNameIndex != 0)
				{
					// Externen Wert holen und Limits überprüfen
					var valueName = Conversions.GetDataName(objectNameIndex, group);
					if (valueName == DataName.NONE)
					{
						throw new InvalidOperationException();
					}
					var slave = _lookup.GetParameter(valueName);
					switch (valueType)
					{
						case Value.Current:
							// Only the current value of inspiration time is recomputed. Limits and
							// step are read as stored.
							if ((objectNameIndex == TlvTag.InspirationTimeID) && _useI2E)
							{
								// Bei aktivem I:E Verhältnis wird die Inspirationszeit aus dem Atemzeitverhältnis berechnet.
								var expRatioName = Conversions.GetDataName(TlvTag.ExpirationRatioID, @group);
								var respirationRateName = Conversions.GetDataName(TlvTag.RespRateID, @group);
								if ((expRatioName == DataName.NONE) || (respirationRateName == DataName.NONE))
								{
									throw new InvalidOperationException();
								}
								// With I:E active, the stored inspiration time is not
								// authoritative, so the value is recomputed from the ratio and
								// rate and snapped to the inspiration-time step.
								comparison = (int)Conversions.ForceStepToNearest(slave.GetStep(0), Conversions.ExpRatioToInspTime(_lookup.GetParameter(expRatioName).GetValue(0), _lookup.GetParameter(respirationRateName).GetValue(0)));
							}
							else
							{
								comparison = slave.GetValue(0);
							}
							break;

						case Value.AbsMax:
							comparison = (int)slave.GetMax(2);
							break;

						case Value.AbsMin:
							comparison = (int)slave.GetMin(2);
							break;

						case Value.Step:
							comparison = slave.GetStep(0);
							break;

						default:
							Logger.Error("Unbekannte Wertart: " + valueType);
							throw new InvalidOperationException();
					}
				}
				else
				{
					// Nutze den übergebenen eigenen Wert
					comparison = refValue;
				}

				// Vergleiche den gewählten Wert auf Basis des gewählten Operators.
				switch (prevRelationship)
				{
					case Relation.NoRelation:
						// nutze den Referenzwert für weitere Vergleiche
						refValue = comparison;
						break;

					case Relation.SelectLower:
						// verabgleiche den Vergleichswert mit dem Referenzwert und setze den Referenzwert auf den kleineren Wert
						if (comparison < refValue)
						{
							refValue = comparison;
						}
						break;

					case Relation.SelectHigher:
						// verabgleiche den Vergleichswert mit dem Referenzwert und setze den Referenzwert auf den groesseren Wert
						if (comparison > refValue)
						{
							refValue = comparison;
						}
						break;

					case Relation.Difference:
						// subtrahiere den Vergleichswert vom Referenzwert
						refValue = refValue - comparison;
						break;

					case Relation.Quotient:
						// dividiere den Referenzwert mit dem Vergleichswert
						refValue = refValue / comparison;
						// A zero operand makes the integer division throw.
						break;

					case Relation.Product:
						// multiplizieren den Vergleichswert mit dem Referenzwert
						refValue = refValue * comparison;
						break;

					case Relation.Sum:
						// addiere den Vergleichswert zum Referenzwert
						refValue = refValue + comparison;
						break;

					default:
						Logger.Error("Unbekannte Beziehung: " + prevRelationship);
						throw new InvalidOperationException();
				}
				// Every relation record has the same fixed length, so the index advances by one
				// ProcessRelation length for each record.
				index = index + _lookup.GetOperationLength(Operation.ProcessRelation);
			} while (relationship != Relation.NoRelation);
		}

		/// <summary>
		///  Prüft, ob der angegebene Modus in der <see cref="Mode" /> Maske aktiviert ist
		/// </summary>
		/// <param name="group"> Die Einstellungsgruppe. </param>
		/// <param name="modeFlags"> Zu suchende Modus</param>
		/// <returns>Gibt TRUE, wenn der Modus aktiviert ist und andernfalls FALSE </returns>
		/// <exception cref="InvalidOperationException">Modus des Datenobjektes nicht gültig</exception>
		private bool IsModeActive(ValuesSetName group, Mode modeFlags)
		{
			var therapyModeName = Conversions.GetDataName(TlvTag.TherapyModeStateID, group);
			if (therapyModeName == DataName.NONE)
			{
				throw new InvalidOperationException();
			}
			// Several therapy modes share one mask bit. An unknown mode throws instead of
			// returning false.
			var therapyMode = (ValuesTherapyMode)_lookup.GetParameter(therapyModeName).GetValue(0);

			switch (therapyMode)
			{
				case ValuesTherapyMode.TherapyMode_PCV:
				case ValuesTherapyMode.TherapyMode_BILEVEL_T:
					return modeFlags.HasFlag(Mode.PCV);
				case ValuesTherapyMode.TherapyMode_APCV:
					return modeFlags.HasFlag(Mode.APCV);
				case ValuesTherapyMode.TherapyMode_PSV:
				case ValuesTherapyMode.TherapyMode_BILEVEL_S:
					return modeFlags.HasFlag(Mode.PSV);
				case ValuesTherapyMode.TherapyMode_PSVS:
				case ValuesTherapyMode.TherapyMode_BILEVEL_ST:
					return modeFlags.HasFlag(Mode.PSVS);
				case ValuesTherapyMode.TherapyMode_VCV:
					return modeFlags.HasFlag(Mode.VCV);
				case ValuesTherapyMode.TherapyMode_AVCV:
					return modeFlags.HasFlag(Mode.AVCV);
				case ValuesTherapyMode.TherapyMode_PSIMV:
					return modeFlags.HasFlag(Mode.PSIMV);
				case ValuesTherapyMode.TherapyMode_VSIMV:
					return modeFlags.HasFlag(Mode.VSIMV);
				case ValuesTherapyMode.TherapyMode_CPAP:
					return modeFlags.HasFlag(Mode.CPAP);
				case ValuesTherapyMode.TherapyMode_APAP:
					return modeFlags.HasFlag(Mode.APAP);
				case ValuesTherapyMode.TherapyMode_AUTO_BILEVEL:
					return modeFlags.HasFlag(Mode.AST);
				case ValuesTherapyMode.TherapyMode_AUTO_BILEVEL_S:
					return modeFlags.HasFlag(Mode.AS);
				case ValuesTherapyMode.TherapyMode_AUTO_BILEVEL_T:
					return modeFlags.HasFlag(Mode.AT);
				case ValuesTherapyMode.TherapyMode_CPF:
					return modeFlags.HasFlag(Mode.CPF);
				case ValuesTherapyMode.TherapyMode_MPVP:
					return modeFlags.HasFlag(Mode.MPVP);
				case ValuesTherapyMode.TherapyMode_MPVV:
					return modeFlags.HasFlag(Mode.MPVV);
				default:
					Logger.Error("Unbekannter Modus: " + therapyMode);
					throw new InvalidOperationException();
			}
		}
		#endregion
	}
}
