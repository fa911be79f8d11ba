using System;
using System.Collections.Generic;

namespace DravaRen.Types
{
    public interface InterfaceDravaRen : IDisposable
    {
        /// <summary>
        /// Setzt einen oder mehrere Parameter im Gerätecode. Die Wertänderungen
        /// werden anschließend verrechnet.
        /// </summary>
        /// <param name="newValues">Dictionary, welches pro Schlüssel (Parameter-ID)
        /// den neuen Wert enthält.</param>
        /// <returns>0, // OK</returns>
        int SetParameters(Dictionary<Int32,System.Object> newValues);

        /// <summary>
        /// Liest einen Wert eines Parameters aus.
        /// </summary>
        /// <param name="parameterID">ID des auszulesenden Parameters.</param>
        /// <returns>Ausgelesener Parameterwert.</returns>
        Parameter GetParameter(int parameterID);

        /// <summary>
        /// Lists the IDs of all parameters, in the order the implementation returns them.
        /// </summary>
        List<Int32> GetAllParameterIds();
        List<Int32> GetTherapyModeParameters(int parameterId);
        /// <summary>
        /// Returns the AccessRights value for the given parameterId and userGroup.
        /// </summary>
        AccessRights GetAccessRights(UserGroup userGroup, int parameterId);
        string GetParameterIdName(int parameterId);
        /// <summary>
        /// The filter, modify and sort methods receive modelData by reference and may change it in
        /// place.
        /// </summary>
        void FilterModelData(Dictionary<int, System.Object> modelData);
        void ModifyModelData(Dictionary<int, System.Object> modelData);
        void SortModelData(Dictionary<int, System.Object> modelData);

        /// <summary>
        /// Bestimmt eine Liste der Parameter, die aktiv bzw. aktiviert werden sollen wenn
        /// der Trigger-Parameter boolParameterId verändert wird.
        /// </summary>
        /// <param name="boolParameterId">The Trigger-Parameter.</param>
        /// <returns>Liste der zu verändernden Parameter.</returns>
        List<int> GetCorrespondingParameters(int boolParameterId);

        /// <summary>
        /// DisableChecks takes no arguments and returns nothing. Its effect depends on the
        /// implementation.
        /// </summary>
        void DisableChecks();
    }
}
