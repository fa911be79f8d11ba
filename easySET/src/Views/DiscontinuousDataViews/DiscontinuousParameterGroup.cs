using System.Collections.Generic;
using System.Windows.Forms;
using ExchangeData.Enums;
using ExchangeData.Objects;
using easySET.LookupTablesXml;
using easySET.Views.ParameterViews.ParameterViewLayoutControls;

namespace easySET.Views.DiscontinuousDataViews
{
    /// <summary>
    /// One parameter group of a snapshot: the translated group name over the parameters with
    /// their values at the selected entry. Its height is the height of its content.
    /// </summary>
    public class DiscontinuousParameterGroup : ParameterGroupContainer
    {
        public DiscontinuousParameterGroup(ParameterGroupName groupName, Dictionary<DataName, Data> parameters)
            : base(TranslationMapping.GetTranslation(groupName), parameters, FlowDirection.TopDown)
        {
            RefreshLayout();
            Height = MinimumSize.Height;
        }
    }
}
