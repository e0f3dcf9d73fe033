/*
 * Replaces the renderer for every Forms Button, but adds behavior only when the element is a
 * TButton. For those buttons it applies the TButton padding and horizontal text alignment to the
 * native button. It turns off all-caps text once, and reapplies padding or alignment whenever the
 * matching property changes.
 */
using System.ComponentModel;
using Android.Content;
using DRALEVIA.Mobile.Controls;
using DRALEVIA.Mobile.Droid.Renderers.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Button), typeof(TButtonRenderer))]
namespace DRALEVIA.Mobile.Droid.Renderers.Controls
{
	public class TButtonRenderer : ButtonRenderer
	{
		public TButtonRenderer(Context context) : base(context)
		{

		}
		protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
		{
			base.OnElementChanged(e);
			// Plain Buttons fail this cast and keep the stock rendering, including all-caps text.
			var button = e.NewElement as TButton;
			if (button != null)
			{
				// set properties
				SetPadding(button);
				SetHorizontalTextAlignment(button);

				// remove default all caps
				Control.SetAllCaps(false);
			}
		}
		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			var view = Element as TButton;
			if (view == null)
			{
				return;
			}

			// Only these two properties are handled here; all others are left to the base
			// renderer.
			if (e.PropertyName == TButton.PaddingProperty.PropertyName)
			{
				SetPadding(view);
			}
			else if (e.PropertyName == TButton.HorizontalTextAlignmentProperty.PropertyName)
			{
				SetHorizontalTextAlignment(view);
			}
		}

		#region Properties
		void SetPadding(TButton view)
		{
			// Each side is truncated to an int before conversion. For example, a left padding of
			// 10.7 passes 10 to FDroidUtils.Dp.
			int left = FDroidUtils.Dp((int)view.Padding.Left);
			int top = FDroidUtils.Dp((int)view.Padding.Top);
			int right = FDroidUtils.Dp((int)view.Padding.Right);
			int bottom = FDroidUtils.Dp((int)view.Padding.Bottom);
			Control.SetPadding(left, top, right, bottom);
		}

		void SetHorizontalTextAlignment(TButton view)
		{
			switch (view.HorizontalTextAlignment)
			{
				case Xamarin.Forms.TextAlignment.Start:
					// Vertical centering is kept in every case, and only the horizontal part of
					// the gravity changes with the alignment.
					Control.Gravity = Android.Views.GravityFlags.CenterVertical | Android.Views.GravityFlags.Left;
					break;
				case Xamarin.Forms.TextAlignment.Center:
					Control.Gravity = Android.Views.GravityFlags.CenterVertical | Android.Views.GravityFlags.CenterHorizontal;
					break;
				case Xamarin.Forms.TextAlignment.End:
					Control.Gravity = Android.Views.GravityFlags.CenterVertical | Android.Views.GravityFlags.Right;
					break;
				default:
					return;
			}
		}
		#endregion
	}
}
