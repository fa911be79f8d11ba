/*
 * Declares the contract of a parameter domain model. It exposes the device identity and events for
 * parameter changes by user or device, the undoing of those changes, resets, dependency-driven
 * changes and the outcome of initialisation. Its methods set, reset, read, format and look up
 * parameters keyed by DataName, and exchange them with the device.
 */
using ExchangeData.DeviceIdentity;
using System.Collections.Generic;
using ExchangeData.Enums;
using ExchangeData.Objects;
using DomainModel.Events;
using System;

namespace DomainModel
{
    public interface IDomainModel
    {
        IDeviceIdentity DeviceIdentity { get; }

        event EventHandler<ParameterChangedEventArgs> ParameterWrittenToDevice;

        event EventHandler<ParameterChangedEventArgs> ParameterOfDeviceTakenToDomainModel;

        event EventHandler<ParameterChangedEventArgs> ParameterChangedByUser;

        event EventHandler<ParameterChangedEventArgs> ParameterChangedByUserUndone;

        event EventHandler<ParameterChangedEventArgs> ParameterChangedByDevice;

        event EventHandler<ParameterChangedEventArgs> ParameterChangedByDeviceUndone;

        event EventHandler<ParameterChangedEventArgs> ParameterValuesReset;

        event EventHandler<ParameterChangedEventArgs> ParameterChangedInDomainDueToDependency;

        /// <summary>
        /// Success reuses ParameterChangedEventArgs; only InitialisationFailed carries a different
        /// argument type.
        /// </summary>
        event EventHandler<ParameterChangedEventArgs> InitialisationSuccessful;

        event EventHandler<InitialisationFailedEventArgs> InitialisationFailed;

        void SetFactorySettings();

        bool SendParameters();

        bool TakeDeviceChangesToDomainModel();

        /// <summary>
        /// Bulk form of SetParameter: one call takes a DataName-to-Data map and a single senderId
        /// shared by every entry.
        /// </summary>
        void SetParameters(Dictionary<DataName, Data> parametersToChange, uint senderId);

        void SetParameter(DataName name, Data value, uint senderId);

        void SetParameterToDefaultValue(DataName dataName, uint senderId);

        Data GetParameterData(DataName parameter);

        Dictionary<DataName, Data> GetParameters(List<DataName> parameterNames);

        Dictionary<DataName, Data> GetAllParameters();

        Dictionary<DataName, Data> GetAllTransmissionParameters();

        List<DataName> GetTherapyModeDataNames(DataName therapyModeParameter, Domain domain);

        /// <summary>
        /// The result is nullable, so callers must handle a call that yields no flag parameter.
        /// </summary>
        DataName? GetAutoFlagParameter(DataName parameter);

        DataName? GetOnFlagParameter(DataName parameter);

        List<DataName> GetCorrespondigParameter(DataName boolParameter);

        Data GetDataInDeviceFormat(DataName parameterName, Data dataToFormat);

        EnumParaAccessRights? GetAccessRights(ParameterUserGroup userGroup, DataName parameter);
    }
}
