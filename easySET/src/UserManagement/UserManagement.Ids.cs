using log4net;
using System.Reflection;

namespace easySET.UserManagement
{
    public sealed partial class UserManagement
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Fills _customerIdHashs, the customer ids that may log in, with their built-in password
        /// hashes. The first commit's source does not hold any, and none are made up here: with no
        /// built-in id every login is refused.
        /// </summary>
        private void FillDictionary()
        {
            _customerIdHashs.Clear();
        }
    }
}
