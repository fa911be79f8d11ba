using DomainModel;
using DorneMex.LayoutControls.QuatenoRibbon;

namespace easySET.Views.ParameterViews
{
    /// <summary>
    /// Parameter view of the Carat and Lavi device groups: sets, comfort and patient settings
    /// of the device model, laid out as in SplitParameterView.
    /// </summary>
    public sealed class CaratProParameterView : SplitParameterView
    {
        public CaratProParameterView(IDomainModel curDomainModel, HRibbonPage ribbonPage)
            : base(curDomainModel, null, ribbonPage)
        {
            Name = "CaratProParameterView";
        }
    }
}
