/*
 * Holds a named group of changed-parameter rows; the list starts empty, and outside code can
 * change its contents but not replace it.
 */
using System.Collections.Generic;

namespace easySET.Views.ParameterChangedView
{
    public class ChangedParaInfoCategory
    {
        public string CategoryName { get; private set; }

        public List<ChangedParaInfo> ParaInfo { get; private set; }

        public ChangedParaInfoCategory(string catName)
        {
            CategoryName = catName;
            ParaInfo = new List<ChangedParaInfo>();
        }
    }
}
