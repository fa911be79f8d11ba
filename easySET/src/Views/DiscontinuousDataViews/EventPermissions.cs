/*
 * Decides which discontinuous log entries each kind of user may see, through one shared instance
 * built in the static constructor. Initialize registers blocked DataName values, each with a
 * UserType flag mask. AddUserTypeEntryObject splits every mask into its enum members, so the
 * dictionary is keyed by single user types. The static methods only forward to that instance:
 * IsEntryVisible tests one name, GetAllowedVisibleEntries filters a sequence, and
 * GetBlockedEntries returns the set for one user type. A user type that never appeared in a mask
 * has no key, so nothing is hidden from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ExchangeData.Enums;

using DeviceLogs.Discontinuous.Entries;

using easySET.UserManagement;

namespace easySET.Views.DiscontinuousDataViews
{
    public sealed class EventPermissions
    {
        /// <summary>
        /// Assigned once by the static constructor, which the runtime runs before the first access
        /// to Instance or to any static method, so every caller works on the same table.
        /// </summary>
        private static readonly EventPermissions _instance;
        public static EventPermissions Instance
        {
            get
            {
                return _instance;
            }
        }

        static EventPermissions()
        {
            _instance = new EventPermissions();
        }

        /// <summary>
        /// Maps each single UserType to the names hidden from it. It is filled only during
        /// construction, and no method here changes it afterwards. GetBlockedEntries hands out the
        /// stored set itself, so a caller that edits it changes visibility for every later query.
        /// </summary>
        private readonly Dictionary<UserType, HashSet<DataName>> _blockedEntriesByUserType = new Dictionary<UserType, HashSet<DataName>>();

        private EventPermissions()
        {
            Initialize();
        }

        /// <summary>
        /// Each call hides one name from every user type in its mask. Names listed with
        /// UserType.Normal alone stay visible to Service and ServiceIntern, while the wider masks
        /// hide them from all three. Registering the same name twice is harmless because the sets
        /// ignore duplicates.
        /// </summary>
        private void Initialize()
        {
            AddUserTypeEntryObject(DataName.BODY_INCLINE_ACCELERATION_0, UserType.Normal |  UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.BODY_INCLINE_ACCELERATION_1, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.RESTART, UserType.Normal);
            AddUserTypeEntryObject(DataName.COACH_NUMBER_UPDATE, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.VEHICLENUMBER_UPDATE, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.CIRCUMFERENCE_CHANGE, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.PARAMETER_CC_UPDATE, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.VEHICLE_HPMAX_UPDATE, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.VEHICLE_PMAX_UPDATE, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.TRACTION_FORCE_OVERWRITE, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            // Values given as casts go through the same path as named members; the cast does not
            // check that the number is a defined DataName member.
            AddUserTypeEntryObject((DataName)884, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)885, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)886, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)881, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)882, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)883, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)878, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)879, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)880, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)887, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)888, UserType.Normal | UserType.Service | UserType.ServiceIntern);

            // Speed approximations
            AddUserTypeEntryObject(DataName.VEHICLESPEED_APPROXIMATION_1, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.VEHICLESPEED_APPROXIMATION_2, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.VEHICLESPEED_APPROXIMATION_3, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.VEHICLESPEED_APPROXIMATION_4, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.VEHICLESPEED_APPROXIMATION_5, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.VEHICLESPEED_APPROXIMATION_6, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.VEHICLESPEED_POSSIBLE_ACTIVE, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.VEHICLESPEED_REFERENCE_FOR_APPROXIMATION, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.SHARP_BRAKING_1, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.SHARP_BRAKING_2, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.SPEED_AXLE_1, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.SPEED_AXLE_2, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.SPEED_AXLE_3, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.SPEED_AXLE_4, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.SPEED_AXLE_5, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.SPEED_AXLE_6, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            // Unlike the speed names around it, this one is limited to Normal, so Service and
            // ServiceIntern still see it.
            AddUserTypeEntryObject(DataName.POSITIVE_AXLE, UserType.Normal);
            AddUserTypeEntryObject(DataName.SPEED_REFERENCE, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.SENSOR_FAULT, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)907, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)908, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)909, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)910, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)911, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)912, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)913, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)914, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)915, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)916, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)930, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)931, UserType.Normal | UserType.Service | UserType.ServiceIntern);

            // ADB
            AddUserTypeEntryObject(DataName.ADHESION_CONDITION, UserType.Normal);
            AddUserTypeEntryObject(DataName.REMEDY_UNDERWAY, UserType.Normal);
            AddUserTypeEntryObject(DataName.EDC_BLOCKED, UserType.Normal);

            // 867 and 865 use the full mask, while the other numbered entries in this block are
            // hidden from Normal only.
            AddUserTypeEntryObject((DataName)867, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)865, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject((DataName)866, UserType.Normal);
            AddUserTypeEntryObject((DataName)863, UserType.Normal);
            AddUserTypeEntryObject((DataName)864, UserType.Normal);
            AddUserTypeEntryObject((DataName)868, UserType.Normal);
            AddUserTypeEntryObject((DataName)919, UserType.Normal);
            AddUserTypeEntryObject((DataName)921, UserType.Normal);
            AddUserTypeEntryObject((DataName)920, UserType.Normal);
            AddUserTypeEntryObject((DataName)620, UserType.Normal);
            AddUserTypeEntryObject((DataName)705, UserType.Normal);
            AddUserTypeEntryObject((DataName)624, UserType.Normal);
            AddUserTypeEntryObject((DataName)623, UserType.Normal);
            AddUserTypeEntryObject((DataName)628, UserType.Normal);
            AddUserTypeEntryObject((DataName)629, UserType.Normal);
            AddUserTypeEntryObject((DataName)715, UserType.Normal);
            AddUserTypeEntryObject((DataName)357, UserType.Normal);
            AddUserTypeEntryObject((DataName)747, UserType.Normal);

            // MVB and CAN failures
            AddUserTypeEntryObject(DataName.MVB_SLAVE_EQUIPMENT_FAILURE_MESSAGE, UserType.Normal | UserType.Service | UserType.ServiceIntern);
            AddUserTypeEntryObject(DataName.CAN_SLAVE_EQUIPMENT_FAILURE_MESSAGE, UserType.Normal | UserType.Service | UserType.ServiceIntern);
        }

        /// <summary>
        /// Expands the mask by testing every declared UserType member with HasFlag, and creates a
        /// set the first time a member is seen. For Normal | Service the loop visits Normal and
        /// Service. It would also visit any member whose bits lie wholly inside the mask, and a
        /// member with value 0 would match every mask, since HasFlag(0) is always true.
        /// </summary>
        private void AddUserTypeEntryObject(DataName dataName, UserType userType)
        {
            foreach (UserType currentUserType in Enum.GetValues(typeof(UserType)).Cast<UserType>().Where(s => userType.HasFlag(s)))
            {
                if (!_blockedEntriesByUserType.ContainsKey(currentUserType))
                {
                    _blockedEntriesByUserType.Add(currentUserType, new HashSet<DataName>());
                }

                // If the name is already blocked for this type, HashSet.Add returns false and
                // keeps a single copy.
                _blockedEntriesByUserType[currentUserType].Add(dataName);
            }
        }

        /// <summary>
        /// Only a dictionary lookup happens here. Result is true when the user type has no key or
        /// the name is not in its set.
        /// </summary>
        public static bool IsEntryVisible(DataName dataName, UserType curUserType)
        {
            // Instance is never null here, because the static constructor assigns it before this
            // body can run.
            return Instance.PrivateIsEntryVisible(dataName, curUserType);
        }

        private bool PrivateIsEntryVisible(DataName dataName, UserType userType)
        {
            // Requires the exact single UserType value used as a key. A combined mask finds no key
            // and returns true.
            return !(_blockedEntriesByUserType.ContainsKey(userType) && _blockedEntriesByUserType[userType].Contains(dataName));
        }

        /// <summary>
        /// Returns a new list and leaves the input sequence as it was. A null sequence makes the
        /// List constructor throw ArgumentNullException.
        /// </summary>
        public static List<LogEntry> GetAllowedVisibleEntries(IEnumerable<LogEntry> curDiscontiLogEntries, UserType actualUser)
        {
            return Instance.PrivateGetAllowedVisibleEntries(curDiscontiLogEntries, actualUser);
        }

        private List<LogEntry> PrivateGetAllowedVisibleEntries(IEnumerable<LogEntry> curDiscontiLogEntries, UserType actualUser)
        {
            // The copy comes first so that RemoveAll edits a private list, and entries keep their
            // input order. If actualUser is a combined mask such as Normal | Service, there is no
            // key, so the copy comes back unfiltered.
            var curLogEntries = new List<LogEntry>(curDiscontiLogEntries);

            if (_blockedEntriesByUserType.ContainsKey(actualUser))
            {
                // Runs one RemoveAll pass per blocked name, so the work grows as entries times
                // blocked names. For example, 40 blocked names over 1000 entries means 40 full
                // passes.
                foreach (DataName name in _blockedEntriesByUserType[actualUser])
                {
                    curLogEntries.RemoveAll(c => c.Name.Equals(name));
                }
            }

            return curLogEntries;
        }

        public static HashSet<DataName> GetBlockedEntries(UserType userType)
        {
            return Instance.PrivateGetBlockedEntries(userType);
        }

        /// <summary>
        /// For a known type the stored set itself is returned, not a copy. For an unknown type or a
        /// combined mask a fresh empty set is returned, so edits to it have no effect on the table.
        /// </summary>
        private HashSet<DataName> PrivateGetBlockedEntries(UserType userType)
        {
            if (_blockedEntriesByUserType.ContainsKey(userType))
            {
                return _blockedEntriesByUserType[userType];
            }
            else
            {
                return new HashSet<DataName>();
            }
        }
    }
}
