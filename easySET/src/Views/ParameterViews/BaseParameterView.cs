/*
 * Abstract user control that parameter views derive from: subclasses build their layout in
 * DesignParameterView, refresh it in RefreshContentAndLayout, release hooks in Delete, and can ask
 * their parent to minimize.
 */
using System;
using System.Windows.Forms;
using ExchangeData;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoRibbon;
using easySET.LookupTablesXml;

namespace easySET.Views.ParameterViews
{
    public abstract class BaseParameterView : UserControl
    {
        #region Events

        public event EventHandler<MinimizeViewEventArgs> ParentViewShouldMinimize;

        public virtual void On_ParentShouldMinimize(MinimizeViewEventArgs e)
        {
            // The sender is this view, and nothing happens when no one has subscribed.
            ParentViewShouldMinimize?.Invoke(this, e);
        }

        #endregion

        protected BaseParameterView()
        {
            
        }

        protected abstract void DesignParameterView();

        public abstract void RefreshContentAndLayout();

        public abstract void Delete();
    }
}
