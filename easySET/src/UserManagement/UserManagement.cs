/*
 * Tracks who is signed in and what kind of user they are, and keeps a remembered login and
 * per-customer password overrides in application settings. The constructor restores the override
 * table from the Auths setting. When LastUser is set, it decrypts that value into the customer id,
 * works out the user type and marks the session as remembered. CheckLogin checks a password
 * against the override hash or the base hash in _customerIdHashs, then sets the type and id,
 * rewrites LastUser and raises UserChanged. ChangeCustomerPassword stores a new override hash, and
 * Logout resets to Normal and clears the remembered login.
 */
using easySET.Properties;
using TaldaLix;
using TaldaLix.AbstractDataTypes;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace easySET.UserManagement
{
    public sealed partial class UserManagement:BaseSingleton<UserManagement>
    {
        #region privates
        /// <summary>
        /// Normal is the state with no login; Intern, ServiceIntern and Service are only set by a
        /// successful login or a restored LastUser.
        /// </summary>
        private UserType _actualUser = UserType.Normal;
        private string _actualCustomerId = String.Empty;
        private bool _stayLoged;
        /// <summary>
        /// Override hashes keyed by customer id; CheckLogin accepts a password that matches either
        /// this hash or the base hash, so both stay valid.
        /// </summary>
        readonly StringDictionary _passwordHashs = new StringDictionary();
        /// <summary>
        /// Entries are compared byte for byte with the encrypted customer id, and a match grants
        /// Intern.
        /// </summary>
        private readonly List<Byte[]> _specialList = new List<byte[]> {
            new byte[]{0x27,0xBD,0x33,0x80,0x62,0x4B,0xC2,0xCE,0x33,0x79,0x85,0x60,0xE8,0x95,0x9E,0x36, 0x46,0x2A,0xF9,0x62,0xFD,0x91,0xAB,0xE4,0x83,0x76,0x84,0xAF,0xC6,0x4C,0x90,0x12, 0x38,0xAB,0x3E,0x4A,0x26,0x69,0x6A,0xAA,0x98,0x75,0x94,0x01,0x8B,0x83,0xCE,0x4A}
        };
        /// <summary>
        /// Customer ids that get ServiceIntern rather than Service when they are not Intern.
        /// </summary>
        List<String> _internServiceList = new List<string>()
        {
            "66020", "66018", "66073", "66023", "66114", "66115", "66116", "66117", "66118", "66119", "66120", "66121", "66122", "66123"
        };
        /// <summary>
        /// Base hashes keyed by customer id; CheckLogin rejects any id missing here, even if it has
        /// an override.
        /// </summary>
        Dictionary<string, string> _customerIdHashs = new Dictionary<string, string>();

        private UserManagement()
        {
            FillDictionary();
            _actualUser = UserType.Normal;

            string authsListString = Settings.Default.Auths;

            if (!string.IsNullOrEmpty(authsListString))
            {
                try
                {
                    // If deserialization throws, the error is logged and the empty dictionary from
                    // the field initializer stays, so only base hashes apply.
                    _passwordHashs = SerializeStringToGenericObject<StringDictionary>(authsListString);                    
                }
                catch (Exception ex)
                {
                    _log.Error(ex.Message, ex);
                }
            }
            string lastUserString = Settings.Default.LastUser;
            if (!string.IsNullOrEmpty(lastUserString))
            {
                try
                {
                    Byte[] lastUserBytes = Convert.FromBase64String(lastUserString);
                    _actualCustomerId = Crypto.DecryptBytes(lastUserBytes).GetString();
                    // An empty decrypted id leaves the type Normal, yet _stayLoged is still set to
                    // true below.
                    if (!String.IsNullOrEmpty(_actualCustomerId))
                    {
                        // The stored bytes are still encrypted, which matches how CheckLogin
                        // encrypts the id before calling CheckSpecial.
                        if (CheckSpecial(lastUserBytes))
                            _actualUser = UserType.Intern;
                        else
                        {
                            _actualUser = CheckInternService(_actualCustomerId) ? UserType.ServiceIntern : UserType.Service;
                        }

                    }
                    // Any earlier exception, such as bad Base64 or a decryption failure, skips
                    // this line, so the session is not remembered.
                    _stayLoged = true;
                }
                catch (Exception ex)
                {
                    _log.Error(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Reverses SerializeGenericObjectToString: it decodes Base64 into bytes and reads them
        /// back as a DataContract object of type T.
        /// </summary>
        private static T SerializeStringToGenericObject<T>(string text)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            T genericObject;
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(text)))
            {
                genericObject = (T)serializer.ReadObject(ms);
            }
            return genericObject;
        }

        /// <summary>
        /// Writes the DataContract form into memory and returns it as Base64, so the result fits in
        /// a string setting.
        /// </summary>
        private static string SerializeGenericObjectToString<T>(T genericObject)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            Byte[] contents;
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, genericObject);
                contents = ms.ToArray();
            }

            return Convert.ToBase64String(contents);
        }
        #endregion

        /// <summary>
        /// With onlyCheck true, only the credentials are checked; the user, the settings and
        /// UserChanged are left untouched.
        /// </summary>
        public bool CheckLogin(string customerId, string password, bool onlyCheck = false)
        {
            bool login = false;
            if (_customerIdHashs.ContainsKey(customerId))
            {
                if ((_passwordHashs.ContainsKey(customerId) && PasswordHash.ValidatePassword(password, _passwordHashs[customerId]))
                    || PasswordHash.ValidatePassword(password, _customerIdHashs[customerId]))
                    login = true;
            }
            if (login)
            {
                if (!onlyCheck)
                {
                    if (CheckSpecial(Crypto.EncryptBytes(customerId.GetBytes())))
                        _actualUser = UserType.Intern;
                    else
                    {
                        _actualUser = CheckInternService(customerId) ? UserType.ServiceIntern : UserType.Service;
                    }
                    _actualCustomerId = customerId;
                    // LastUser is written only when StayLoged is already true; otherwise any
                    // remembered login is cleared.
                    Settings.Default.LastUser = (StayLoged ? Convert.ToBase64String(Crypto.EncryptBytes(_actualCustomerId.GetBytes())) : String.Empty);
                    Settings.Default.Save();
                    OnUserChanged();
                }
                return true;
            }
            return false;
        }

        bool CheckSpecial(Byte[] specialBytes)
        {
            // True when any stored entry has the same contents as specialBytes.
            return _specialList.Any(bytes => bytes.ContentEqual(specialBytes));
        }

        bool CheckInternService(string id)
        {
            return _internServiceList.Contains(id);
        }

        /// <summary>
        /// The old password may match either the base hash or the current override. The new hash
        /// replaces any earlier override, and the whole table is serialized back into Auths.
        /// </summary>
        public bool ChangeCustomerPassword(string customerId, string oldPassword, string newPassword)
        {
            if (_customerIdHashs.ContainsKey(customerId) || _passwordHashs.ContainsKey(customerId))
            {
                if (PasswordHash.ValidatePassword(oldPassword, _customerIdHashs[customerId])
                    || (_passwordHashs.ContainsKey(customerId) && PasswordHash.ValidatePassword(oldPassword, _passwordHashs[customerId])))
                {
                    _passwordHashs[customerId] = PasswordHash.CreateHash(newPassword);
                    Settings.Default.Auths = SerializeGenericObjectToString(_passwordHashs);                    
                    Settings.Default.Save();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Setting this persists or clears LastUser at once, using the current customer id, so
        /// setting it after login remembers that user.
        /// </summary>
        public bool StayLoged
        {
            get
            {
                return _stayLoged;
            }
            set
            {
                _stayLoged = value;
                Settings.Default.LastUser = (_stayLoged ? Convert.ToBase64String(Crypto.EncryptBytes(_actualCustomerId.GetBytes())) : String.Empty);
                Settings.Default.Save();
            }
        }

        public void Logout()
        {
            _actualUser = UserType.Normal;
            _actualCustomerId = String.Empty;
            // Setting the property rather than the field also clears LastUser in settings.
            StayLoged = false;
            OnUserChanged();
        }

        #region Events
        EventHandler<UserChangedArgs> _userChanged;
        public event EventHandler<UserChangedArgs> UserChanged
        {
            add { _userChanged += value; }
            remove { _userChanged -= value; }
        }

        /// <summary>
        /// Subscribers get the type and id as they are at this moment, so callers update both
        /// before raising.
        /// </summary>
        void OnUserChanged()
        {
            _userChanged.Raise(this, new UserChangedArgs(_actualUser, _actualCustomerId));
        }
        #endregion

        public UserType ActualUser => _actualUser;

        public String ActualCustomerId => _actualCustomerId;
    }
}
