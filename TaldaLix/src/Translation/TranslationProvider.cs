namespace TaldaLix.Translation {
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Xml;
	using System.Xml.Serialization;
	using AbstractDataTypes;
	using log4net;

	#region TranslationProvider uses the Singleton Pattern, that is the only way to access this class
	/// <summary>
	/// TranslationProvider makes language translations (read from xml files) available in the app.
	/// The TranslationProvider is a Singleton and can only be accessed via its static members.
	/// </summary>
	public sealed class TranslationProvider : BaseSingleton<TranslationProvider>
	{

		#region private static member variables of TranslationProvider

		private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private ThreeLetterIsoId _currentLanguage;
		/// <summary>
		/// Keyed by the Name read from each file, so two files declaring the same language make
		/// GetAllTranslations throw on the duplicate key.
		/// </summary>
		private readonly Dictionary<ThreeLetterIsoId, Translation> _availableTranslations = new Dictionary<ThreeLetterIsoId, Translation>();
		/// <summary>
		/// Holds only the entries of the current language; rebuilt from scratch on every language
		/// change.
		/// </summary>
		private readonly Dictionary<TranslationEntryId, string> _dictCurrentLanguage = new Dictionary<TranslationEntryId, string>();
		
		#endregion

		#region public properties

		/// <summary>
		/// Set the current language from a type of ThreeLetterIsoId.
		/// Example: TranslationProvider.CurrentLanguage = ThreeLetterIsoId.eng;
		/// </summary>
		public static ThreeLetterIsoId CurrentLanguage
		{
			get
			{
				// The first access of Instance runs the constructor, which reads every translation
				// file and may show a dialog.
				return Instance._currentLanguage;
			}

			set
			{
				// Setting a language that has no file asks the user about English and throws if
				// they decline.
				Instance.SetCurrentLanguage(value);
			}
		}

		/// <summary>
		/// Get a list of all available languages.
		/// </summary>
		public static List<ThreeLetterIsoId> AvailableLanguages
		{
			get
			{
				// Returns a copy, so callers cannot change the loaded set.
				return new List<ThreeLetterIsoId>(Instance._availableTranslations.Keys);
			}
		}

		#endregion

		#region public static functions

		
		/// <summary>
		/// Get the translation string of the current language for a translation id.
		/// Use the Quateno Translation Tool to create the translation files.
		/// </summary>
		/// <param name="curTranslationId">Id of the text to translate.</param>
		/// <returns>The translation, or the name of the id if no translation exists.</returns>
		public static string GetTranslation(TranslationEntryId curTranslationId)
		{
			try
			{
				// A missing id yields the enum name instead of an exception, so untranslated texts
				// stay visible in the interface.
				return Instance._dictCurrentLanguage.TryGetValue(curTranslationId, out var translation) ? translation : curTranslationId.ToString();
			}
			catch (Exception)
			{
				throw new ArgumentException("Fehler in der Übersetzung: Die übergebene aktuelle TranslationID: " + curTranslationId + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
			}
		}

		/// <summary>
		/// Replace the place holder string with a list of string.
		/// </summary>
		/// <param name="placeHolderString">String with placeholders ($#1),($#2)usw. </param>
		/// <param name="replaceString">List of string, the replace strings at the right place.</param>
		/// <returns>The string with the placeholders replaced.</returns>
		public static string Replace(string placeHolderString, List<string> replaceString)
		{
			if (!string.IsNullOrEmpty(placeHolderString))
			{
				// Placeholders are 1-based: "$#1" takes replaceString[0]. With ten or more values,
				// "$#1" also matches the start of "$#10", so "$#10" is replaced by the first value
				// followed by "0".
				for (int i = 1; i <= replaceString.Count; i++)
				{
					placeHolderString = placeHolderString.Replace("$#" + i, replaceString[i - 1]);
				}
			}
			return placeHolderString;
		}

		#endregion

		#region private sector of TranslationProvider

		/// <summary>
		/// Reads all translations and uses English as the current language.
		/// </summary>
		 private TranslationProvider()
		{
			// Loading must come before SetCurrentLanguage, which looks up _availableTranslations.
			GetAllTranslations();
			SetCurrentLanguage(ThreeLetterIsoId.eng);
		}

		/// <summary>
		/// Reads all translations and uses the given language as the current language.
		/// </summary>
		/// <param name="selectedLanguage">Language in which the translation is displayed.</param>
		 private TranslationProvider(ThreeLetterIsoId selectedLanguage)
		{
			GetAllTranslations();
			SetCurrentLanguage(selectedLanguage);
		}

		/// <summary>
		/// Sets the current language. If it is not available, the user is asked to use English instead.
		/// </summary>
		/// <param name="selectedLanguage">Language in which the translation is displayed.</param>
		private void SetCurrentLanguage(ThreeLetterIsoId selectedLanguage)
		{
			if (_availableTranslations.ContainsKey(selectedLanguage))
			{
				// Falls back to English only when the chosen language is missing; the check on
				// English comes first, so without an English file no question is asked.
				CreateDictionaryOfALanguage(selectedLanguage);
			}
			else if (!_availableTranslations.ContainsKey(ThreeLetterIsoId.eng))
			{
				throw new Exception("Error, no XML translation file is available." + Environment.NewLine + "Maybe the installation is corrupt. Please repair or reinstall the App.");
			}
			else
			{
				DialogResult answer = MessageBox.Show("Error, no translation found to the current selected Language." + Environment.NewLine + "Would you like to open english as default?", "language reading error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

				if (answer != DialogResult.Yes)
				{
					throw new Exception("Error, the expected XML translation file is not available." + Environment.NewLine + "Maybe the installation is corrupt. Please repair or reinstall the App.");
				}

				// _currentLanguage becomes eng here, not the requested language.
				CreateDictionaryOfALanguage(ThreeLetterIsoId.eng);
			}
		}

		/// <summary>
		/// Reads all translation files of the working directory into _availableTranslations.
		/// </summary>
		private void GetAllTranslations()
		{
			FileInfo[] arrayOfFiles;
			// Relative to the process working directory, not to the assembly location.
			DirectoryInfo rootDirectory = new DirectoryInfo(@".\");

			if (rootDirectory.Exists)
			{
				arrayOfFiles = rootDirectory.GetFiles("*.xxml");
			}
			else
			{
				Logger.ErrorFormat("No root directory with XML translation files found in " + rootDirectory.FullName, MethodBase.GetCurrentMethod());
				throw new Exception("No root directory with XML translation files found.");
			}

			if (arrayOfFiles.Length == 0)
			{
				Logger.ErrorFormat("No XML translation files found in " + rootDirectory.FullName, MethodBase.GetCurrentMethod());
				throw new Exception("No XML translation files found.");
			}

			List<string> files = new List<string>();

			for (int index = 0; index <= arrayOfFiles.Length - 1; index++)
			{
				files.Add(arrayOfFiles[index].FullName);
			}

			// Only files named Translation_<word>.xxml are loaded; other .xxml files in the folder
			// are ignored.
			List<string> filteredFiles = ExtensionMethods.MatchTemplateInFileNameList(@"(Translation_\w{1,}.xxml$)", files);

			if (filteredFiles.Count == 0)
			{
				Logger.ErrorFormat("No XML translation files found in " + rootDirectory.FullName, MethodBase.GetCurrentMethod());
				throw new Exception("No XML translation files found.");
			}

			// Sorting gives a fixed loading order, which decides which file fails first on a
			// duplicate language.
			filteredFiles.Sort();

			foreach (string file in filteredFiles)
			{
				Translation translation = ReadLanguageSpecificTranslations(file);
				_availableTranslations.Add(translation.Name, translation);
			}
		}

		/// <summary>
		/// Initializes the dictionary with all translations of a language.
		/// </summary>
		/// <param name="curLanguage">Language to load.</param>
		private void CreateDictionaryOfALanguage(ThreeLetterIsoId curLanguage)
		{
			//Set the current language property.
			_currentLanguage = curLanguage;

			//First clear the current language dictionary.
			_dictCurrentLanguage.Clear();

			foreach (Usage currentUsage in _availableTranslations[curLanguage].Usages)
			{
				// Only entries used by the PC or by all are loaded; other usages are skipped.
				if (currentUsage.Name == TranslationUsageId.UsedByPC || currentUsage.Name == TranslationUsageId.UsedByAll)
				{
					foreach (TranslationCategory currentCategory in currentUsage.Categories)
					{
						foreach (TranslationEntry currentEntry in currentCategory.Entries)
						{
							// Add throws if the same id occurs twice across the loaded usages and
							// categories.
							_dictCurrentLanguage.Add(currentEntry.Id, currentEntry.Value);
						}
					}
				}
			}
		}

		/// <summary>
		/// Parses the XML language file an returns an translation object.
		/// </summary>
		/// <param name="filePath">Path of the encrypted language file.</param>
		/// <returns>XML language file mapped to an object of Translation.</returns>
		private static Translation ReadLanguageSpecificTranslations(string filePath)
		{
			// Usages starts empty so a file without Usage nodes still gives a valid, empty
			// translation.
			Translation translation = new Translation { Usages = new List<Usage>() };

			try
			{
				using (MemoryStream memoryStream = new MemoryStream(Crypto.DecryptFile(filePath)))
				{
					XmlReader reader = XmlReader.Create(memoryStream);

					if (reader.ReadToFollowing("Translation"))
					{
						// The language is taken from the third attribute by position, so attribute
						// order in the file matters. If no Translation node exists, Name keeps its
						// default value.
						translation.Name = (ThreeLetterIsoId)Enum.Parse(typeof(ThreeLetterIsoId), reader.GetAttribute(2));
					}

					//Move to the following node.
					while (reader.ReadToFollowing("Usage"))
					{
						// ReSharper disable once SwitchStatementMissingSomeCases
						switch ((TranslationUsageId)Enum.Parse(typeof(TranslationUsageId), reader.GetAttribute(0)))
						{
							case TranslationUsageId.UsedByPC:

								// After the subtree is read, ReadToFollowing continues after this
								// Usage node.
								Usage mainUsageSubTree = ReadLanguageUsageSubTree(reader, TranslationUsageId.UsedByPC);

								if (mainUsageSubTree != null)
								{
									translation.Usages.Add(mainUsageSubTree);
								}
								break;


							case TranslationUsageId.UsedByAll:
								Usage ingerstandSubTree = ReadLanguageUsageSubTree(reader, TranslationUsageId.UsedByAll);

								if (ingerstandSubTree != null)
								{
									translation.Usages.Add(ingerstandSubTree);
								}
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Logged and rethrown, so one unreadable file stops the whole provider from
				// loading.
				Logger.Error("Error during deserialization of an XML language definition file: " + filePath + "\n" + ex.Message + "\n" + ex.StackTrace, ex);
				throw;
			}

			return translation;
		}

		/// <summary>
		/// Parses a sub tree of the XML document.
		/// </summary>
		/// <param name="reader">Reader positioned on a Usage node.</param>
		/// <param name="usageTree">Expected usage of the node.</param>
		/// <returns>XML Sub Tree vs Translation Usage Object.</returns>
		private static Usage ReadLanguageUsageSubTree(XmlReader reader, TranslationUsageId usageTree)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(Usage));

			// Returns null when the attribute does not match the expected usage; callers skip
			// null.
			return (reader.GetAttribute(0) == usageTree.ToString()) ? (Usage)serializer.Deserialize(reader.ReadSubtree()) : null;
		}

		#endregion
	}
	#endregion
}
