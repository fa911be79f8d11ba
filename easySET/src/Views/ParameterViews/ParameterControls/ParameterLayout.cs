using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace easySET.Views.ParameterViews.ParameterControls
{
    /// <summary>
    /// Places the name label and data control side by side or stacked, depending on the
    /// NamePosition of the IParameterControl.
    /// </summary>
    public class ParameterLayout : LayoutEngine
    {
        public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
        {
            Control parent = container as Control;
            if (parent == null)
            {
                // Returning false in every case tells WinForms that the parent's layout does not
                // need to be redone.
                return false;
            }

            Control nameLabel = null;
            Control dataControl = null;
            Control otherElem = null;

            List<Control> ignoreElems = new List<Control>();

            // Wir bestimmen die Breite des Namenlabels und des Datencontrols zunächst
            // unter Berücksichtigung ihrer Maximalgrößen
            int width = 0;
            Rectangle dispRect = parent.DisplayRectangle;

            // Prüfe, ob es sich um ein IParameterControl handelt
            IParameterControl paramParent = container as IParameterControl;
            // The parent must also be an IParameterControl, because NamePosition decides the
            // arrangement.
            if (paramParent == null) return false;
            Position namePos = paramParent.NamePosition;

            // Unterscheide die einzelnen Controls
            foreach (Control c in parent.Controls)
            {
                // Falls es einen Datentyp hat: sortiere das Control zu einem der Teilsteuerelemente sonst kommt es in die
                // "nicht steuerbare Kategorie!
                if (c.Tag != null && c.Tag is KindOfChildControl)
                {
                    // If several children share a kind, the last one wins. Ignore children are
                    // left out of the width sum and only stretched at the end.
                    switch ((KindOfChildControl) c.Tag)
                    {
                        case KindOfChildControl.DataControl:
                            dataControl = c;
                            break;
                        case KindOfChildControl.Name:
                            nameLabel = c;
                            break;
                        case KindOfChildControl.Other:
                            otherElem = c;
                            width += c.DisplayRectangle.Width;
                            break;
                        case KindOfChildControl.Ignore:
                            ignoreElems.Add(c);
                            break;
                    }
                }
                else
                {
                    // Untagged children count as fixed width, the same as Other.
                    width += c.DisplayRectangle.Width;
                }
            }
            if (nameLabel != null && dataControl != null)
            {
                // The label and data control share whatever width the fixed controls leave.
                int remainingWidth = parent.Width - width;
                // falls was abgetrennt werden kann
                // das Namedlabel beansprucht Maximalbreite
                // statt Fallunterscheidung kann auch beides gesetzt werden
                if (namePos == Position.Left)
                {
                    // wir bevorzugen den namelabel 
                    if (remainingWidth - (nameLabel.MaximumSize.Width + dataControl.MinimumSize.Width) >= 0)
                    {
                        dataControl.Width = remainingWidth - nameLabel.MaximumSize.Width;
                        nameLabel.Width = remainingWidth - dataControl.Width;
                    }
                    // ansonsten ist anzunehmen, dass das Datencontrol expandiert werden soll
                    else
                    {
                        nameLabel.Width = remainingWidth - dataControl.MinimumSize.Width;
                        dataControl.Width = remainingWidth - nameLabel.Width;
                    }
                }
                else if (namePos == Position.Bottom)
                {
                    // hoffentlich immer eindeutig, welcher Platz in der vertikalen gerade benutzt wird
                    if (remainingWidth >= dataControl.MinimumSize.Width)
                    {
                        if (remainingWidth >= nameLabel.MinimumSize.Width)
                        {
                            dataControl.Width = remainingWidth;
                            nameLabel.Width = remainingWidth;
                        }
                    }
                }
            }
            // da hier die genauen Maße der Container schon vorgegeben sind kann direkt von vorn
            // aufgetragen werden.
            Rectangle clientBounds = parent.DisplayRectangle;
            Point curLocation = clientBounds.Location;
            //Positioniere
            if (namePos == (Position.Left))
            {
                // lege ein array fest, das alle Steuerelemente erhält, welche horizontal so angeordnet werden
                List<Control> horizontalControls = new List<Control>();
                // Null entries are kept and skipped, which gives a fixed left-to-right order of
                // name, data, then other.
                horizontalControls.Add(nameLabel);
                horizontalControls.Add(dataControl);
                horizontalControls.Add(otherElem);

                int maxHeight = 0;

                // gehe durch das Array von Steuerelementen und setze sie auf der horizontalen Achse um
                foreach (Control c in horizontalControls)
                {
                    if (c != null)
                    {
                        c.Location = curLocation;
                        curLocation.X += c.Width;

                        // nimm den größten Höhenwert als Grundlage für die vertikale Verschiebung
                        if (maxHeight < c.Height)
                            maxHeight = c.Height;
                    }
                }
                // verschiebe um den größten Wert
                curLocation.Y += maxHeight;

                // setze den X-Wert auf den Ausgangswert zurück
                curLocation.X = dispRect.X;
            }
            else
            {
                // erstmal das data control platzieren
                if (dataControl != null)
                {
                    dataControl.Location = curLocation;
                    curLocation.Y += dataControl.Height;
                }

                // jetzt mit dem nameLabel dasselbe
                if (nameLabel != null)
                {
                    nameLabel.Location = curLocation;
                }
            }

            foreach (Control c in ignoreElems)
            {
                // wird momentan nur für den DataValidationProvider verwendet. Dieser muss den gesamten zur Verfügung stehenden
                // Platz belegen.
                if (c.Visible) 
                {
                    // Ignore children are stretched to the full display width while keeping their
                    // own height. Hidden ones are left unchanged.
                    c.Size = new System.Drawing.Size(dispRect.Width, c.Height);
                }
            }

            return false;
        }
    }
}
