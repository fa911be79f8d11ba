using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DorneMex.LayoutControls;

namespace easySET.Views.RibbonControls
{
   /// <summary>
   /// An image button of the ribbon with an optional text right of the image. The image follows
   /// the state: normal, hover, pressed (or selected) and disabled. A click selects the button and
   /// raises ButtonClick.
   /// </summary>
   public class RibbonButton : UserControl
   {
      private readonly Dictionary<HControlImageName, Image> _images = new Dictionary<HControlImageName, Image>();

      private bool _isSelected;

      private bool _isEnabled = true;

      private bool _mouseOver;

      private bool _mouseDown;

      private int _imageSpaceUnified;

      private string _buttonText = string.Empty;

      private System.ComponentModel.IContainer components;

      public event EventHandler<EventArgs> ButtonClick;

      public event EventHandler<EventArgs> VisibleContentChanged;

      public RibbonButton()
      {
         InitializeComponent();

         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
         SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         SetStyle(ControlStyles.UserPaint, true);
         SetStyle(ControlStyles.SupportsTransparentBackColor, true);

         Font      = EasySetTheme.SegoeUiRegular10;
         ForeColor = EasySetTheme.LightGrey;
      }

      /// <summary>
      /// The image shown in the normal state; it decides the width of the image space.
      /// </summary>
      public Image ButtonImage => GetImage(HControlImageName.MouseOverImageBack, HControlImageName.UNCHECKED_MOUSEOVER);

      /// <summary>
      /// The width reserved for the image. Strips set the same value on the first button of each
      /// row, so the texts of a column line up.
      /// </summary>
      public int ImageSpaceUnified
      {
         get => _imageSpaceUnified;
         set
         {
            _imageSpaceUnified = value;
            Width = PreferredSize.Width;
            Invalidate();
         }
      }

      public string ButtonText
      {
         get => _buttonText;
         set
         {
            _buttonText = value ?? string.Empty;
            ResizeToContent();
         }
      }

      /// <summary>
      /// Image space plus the text width, and the larger of image and text height.
      /// </summary>
      public new Size PreferredSize
      {
         get
         {
            int textWidth = 0;
            int textHeight = 0;
            if (_buttonText.Length > 0)
            {
               Size textSize = TextRenderer.MeasureText(_buttonText, Font);
               textWidth = textSize.Width + Padding.Horizontal;
               textHeight = textSize.Height;
            }

            int imageHeight = ButtonImage?.Height ?? 0;
            return new Size(_imageSpaceUnified + textWidth, Math.Max(imageHeight, textHeight) + Padding.Vertical);
         }
      }

      public bool IsSelected
      {
         get => _isSelected;
         set
         {
            _isSelected = value;
            Invalidate();
         }
      }

      public new bool Enabled
      {
         get => _isEnabled;
         set
         {
            _isEnabled = value;
            base.Enabled = value;
            Invalidate();
         }
      }

      /// <summary>
      /// Missing keys keep the image set earlier; a null dictionary changes nothing.
      /// </summary>
      public void SetImages(Dictionary<HControlImageName, Image> images)
      {
         if (images == null)
         {
            return;
         }

         foreach (var image in images)
         {
            _images[image.Key] = image.Value;
         }

         ResizeToContent();
      }

      /// <summary>
      /// The image space follows the normal image unless a larger space was set.
      /// </summary>
      protected virtual void ResizeToContent()
      {
         int imageWidth = ButtonImage?.Width ?? 0;
         if (_imageSpaceUnified < imageWidth)
         {
            _imageSpaceUnified = imageWidth;
         }

         Size = PreferredSize;
         Invalidate();
         VisibleContentChanged?.Invoke(this, EventArgs.Empty);
      }

      private Image GetImage(HControlImageName name, HControlImageName otherName)
      {
         if (_images.ContainsKey(name))
         {
            return _images[name];
         }

         return _images.ContainsKey(otherName) ? _images[otherName] : null;
      }

      private Image GetStateImage()
      {
         if (!_isEnabled)
         {
            return GetImage(HControlImageName.CheckedImageBack, HControlImageName.UNCHECKED_NORMAL) ?? ButtonImage;
         }

         if (_mouseDown || _isSelected)
         {
            return GetImage(HControlImageName.NormalImageBack, HControlImageName.CHECKED_NORMAL) ?? ButtonImage;
         }

         if (_mouseOver)
         {
            return GetImage(HControlImageName.ToggledImageBack, HControlImageName.CHECKED_MOUSEOVER) ?? ButtonImage;
         }

         return ButtonImage;
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);

         Image image = GetStateImage();
         if (image != null)
         {
            // The image is centred in the image space and in the height.
            e.Graphics.DrawImage(image, (_imageSpaceUnified - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
         }

         if (_buttonText.Length > 0)
         {
            Color textColor = !_isEnabled ? EasySetTheme.NormalGrey : _mouseOver ? EasySetTheme.White : ForeColor;
            var textBounds = new Rectangle(_imageSpaceUnified + Padding.Left, 0, Width - _imageSpaceUnified - Padding.Left, Height);
            TextRenderer.DrawText(e.Graphics, _buttonText, Font, textBounds, textColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
         }
      }

      protected override void OnMouseEnter(EventArgs e)
      {
         base.OnMouseEnter(e);
         _mouseOver = true;
         Invalidate();
      }

      protected override void OnMouseLeave(EventArgs e)
      {
         base.OnMouseLeave(e);
         _mouseOver = false;
         _mouseDown = false;
         Invalidate();
      }

      protected override void OnMouseDown(MouseEventArgs e)
      {
         base.OnMouseDown(e);
         if (_isEnabled && e.Button == MouseButtons.Left)
         {
            _mouseDown = true;
            Invalidate();
         }
      }

      protected override void OnMouseUp(MouseEventArgs e)
      {
         base.OnMouseUp(e);
         if (_mouseDown && e.Button == MouseButtons.Left)
         {
            _mouseDown = false;
            // A click counts only when released over the button.
            if (ClientRectangle.Contains(e.Location))
            {
               _isSelected = true;
               ButtonClick?.Invoke(this, EventArgs.Empty);
            }
            Invalidate();
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         SuspendLayout();
         AutoScaleDimensions = new SizeF(96F, 96F);
         AutoScaleMode       = AutoScaleMode.Dpi;
         BackColor           = Color.Transparent;
         DoubleBuffered      = true;
         Margin              = new Padding(0);
         Name                = "RibbonButton";
         Size                = new Size(40, 40);
         ResumeLayout(false);
      }
   }
}
