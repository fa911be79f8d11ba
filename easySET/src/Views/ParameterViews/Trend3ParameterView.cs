using DomainModel;
using DorneMex.LayoutControls.QuatenoRibbon;

namespace easySET.Views.ParameterViews
{
    /// <summary>
    /// Parameter view of the Trend3 device group. The patient settings are edited in the patient
    /// model handed in with the device, the other categories in the device model.
    /// </summary>
    public sealed class Trend3ParameterView : SplitParameterView
    {
        public Trend3ParameterView(IDomainModel curDomainModel, IDomainModel curPatientModel, HRibbonPage ribbonPage)
            : base(curDomainModel, curPatientModel, ribbonPage)
        {
            Name = "Trend3ParameterView";
        }
    }
}
