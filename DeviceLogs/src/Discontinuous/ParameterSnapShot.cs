/*
 * Holds one set of parameter values together with a list of identity TLVs, and reads a version
 * number from those TLVs when it is built. IdentityEqualsTo compares two snapshots only by their
 * identity lists. SnapshotParasAreGuilty checks a model dictionary against this snapshot's
 * parameter count.
 */
using System;
using System.Collections.Generic;
using ExchangeData.Enums;
using ExchangeData.Objects;
using ExchangeData.TLV;
using TLV;


namespace DeviceLogs.Discontinuous
{



    public class ParameterSnapShot
    {
        private List<TlvPrimitive> _snapshotIdentityData;
        private readonly Dictionary<DataName, Data> _parameters = new Dictionary<DataName, Data>();
        private readonly SortedList<DateTime, Dictionary<DataName, Data>> _parameterChanges = new SortedList<DateTime, Dictionary<DataName, Data>>();
        /// <summary>
        /// Stays 0 when no TLV with tag 233 is found or its value does not deserialize to IntData.
        /// </summary>
        private int _parameterVersion;

        public int ParameterVersion
        {
            get { return _parameterVersion; }
        }
        
        public DateTime? TimeStamp { get; set; }

        public List<TlvPrimitive> SnapshotIdentityData
        {
            get { return _snapshotIdentityData; }
        }

        public Dictionary<DataName, Data> Parameters
        {
            get { return _parameters; }
        }

        public SortedList<DateTime, Dictionary<DataName, Data>> ParameterChanges
        {
            get { return _parameterChanges; }
        }

        /// <summary>
        /// The caller's dictionary becomes this snapshot's parameter store itself, so later changes
        /// through either reference are seen by both.
        /// </summary>
        public ParameterSnapShot(Dictionary<DataName, Data> parameters, List<TlvPrimitive> snapshotIdentityData)
        {
            _parameters = parameters;
            SetParameterModelVersion(snapshotIdentityData);
            _snapshotIdentityData = snapshotIdentityData;

        }

        /// <summary>
        /// Both lists must contain each other's elements by Equals, checked in both directions.
        /// Counts and duplicates are ignored, so [a, a, b] equals [a, b], and two empty lists are
        /// equal.
        /// </summary>
        public bool IdentityEqualsTo(ParameterSnapShot parameterSnapShot)
        {

            

            bool isSameGuilty = false;
            foreach (var ownTlv in SnapshotIdentityData)
            {
                foreach (var compTlv in parameterSnapShot.SnapshotIdentityData)
                {
                    if (ownTlv.Equals(compTlv))
                    {
                        isSameGuilty = true;
                    }
                }

                if (!isSameGuilty)
                {
                    return false;
                }
                // The flag is reset for the next element; otherwise one earlier match would let an
                // unmatched element pass.
                isSameGuilty = false;
            }

            foreach (var compTlv in parameterSnapShot.SnapshotIdentityData)
            {
                foreach (var ownTlv in SnapshotIdentityData)
                {
                    if (compTlv.Equals(ownTlv))
                    {
                        isSameGuilty = true;
                    }
                }

                if (!isSameGuilty)
                {
                    return false;
                }
                isSameGuilty = false;
            }

            return true;
        }


        /// <summary>
        /// Removes the listed names from the caller's dictionary, changing it in place, then
        /// compares only counts and never keys. Example: 60 model entries with 10 of the listed
        /// names leave 50, so a snapshot with 50 or more parameters returns true.
        /// </summary>
        public bool SnapshotParasAreGuilty(Dictionary<DataName, Data> modelParas)
        {

            // Löschen der nicht verwalteteten Parameter der Paras-Snapshots
            foreach (var i in new List<DataName>()
            {
                (DataName)928,
                (DataName)866,
                (DataName)863,
                (DataName)864,
                (DataName)868,
                (DataName)867,
                (DataName)865,
                (DataName)260,
                (DataName)919,
                (DataName)921,
                (DataName)920,
                (DataName)922,
                (DataName)1046,
                (DataName)50,
                (DataName)929,
                (DataName)89,
                (DataName)930,
                (DataName)932,
                (DataName)931,
                (DataName)934,
                (DataName)935,
                (DataName)936
            })
            {
                // Dictionary.Remove returns false for a key that is not present, so names the
                // model lacks are skipped without error.
                modelParas.Remove(i);
            }

            return (this.Parameters.Count >= modelParas.Count);
        }

        /// <summary>
        /// Ermittelt die PADB-Version (ggf. 0) des Models
        /// </summary>
        /// <param name="parameters">PADB-Versions-TLV wird aus der Liste gesucht</param>
        private void SetParameterModelVersion(List<TlvPrimitive> parameters)
        {
            // suche passende Version
            var padbVersionTlv = TlvInterpreter.GetTlvPrimitiveValue((ushort)233, parameters);
            // wenn gefunden
            if (padbVersionTlv != null)
            {
                // suche nach einem IntData - eigentlich ein Int
                var padbVersionAsInt = TlvDataDeserializer.GetDataObject((ushort)233, padbVersionTlv, false) as IntData;

                // wenn es ein int ist - wurde Wert übernommen
                if (padbVersionAsInt != null)
                {
                    _parameterVersion = padbVersionAsInt.Value;
                }
            }
        }

    }
}
