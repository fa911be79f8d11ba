using System;

namespace easySET.UserManagement
{
    /// <summary>
    /// The user type and customer id after a login or logout.
    /// </summary>
    public class UserChangedArgs : EventArgs
    {
        public UserChangedArgs(UserType userType, string customerId)
        {
            UserType = userType;
            CustomerId = customerId;
        }

        public UserType UserType { get; private set; }

        public string CustomerId { get; private set; }
    }
}
