/*
 * Provides the iOS side of ShowHideViewEffect under the shared resolution group name.
 * ConfigureControl puts a custom button as the right view of the underlying UITextField, and each
 * tap on it toggles secure text entry.
 */
using LiveCapture.iOS.Effects;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ResolutionGroupName(LiveCapture.Effects.ShowHideViewEffect.EffectResolution)]
[assembly: ExportEffect(typeof(LiveCapture.iOS.Effects.ShowHidePassEffect), nameof(LiveCapture.Effects.ShowHideViewEffect))]

namespace LiveCapture.iOS.Effects
{
    public class ShowHidePassEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            ConfigureControl();
        }

        protected override void OnDetached()
        {
        }

        private void ConfigureControl()
        {
            // The cast throws if the effect's control is not a UITextField.
            var textField = (UITextField)Control;

            var buttonRect = new UIButton(UIButtonType.Custom);

            buttonRect.TouchUpInside += (sender, e1) =>
            {
                textField.SecureTextEntry = !textField.SecureTextEntry;
                // Selected means the text is shown in plain form.
                buttonRect.Selected = !textField.SecureTextEntry;
            };

            textField.RightView = buttonRect;

        }
    }
}
