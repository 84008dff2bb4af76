/*
 * Shared side of the show/hide password effect; each platform exports its effect under
 * EffectResolution and this class's name.
 */
using Xamarin.Forms;

namespace LiveCapture.Effects
{
    public class ShowHideViewEffect : RoutingEffect
    {
        public const string EffectResolution = "LiveCapture";

        public ShowHideViewEffect() : base(EffectResolution + "." + nameof(ShowHideViewEffect))
        {
        }
    }
}
