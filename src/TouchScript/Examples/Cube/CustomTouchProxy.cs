/*
 * Hides the touch proxy for touches coming from the RedirectInput source, then does the normal
 * per-touch update.
 */
using TouchScript;
using TouchScript.Behaviors.Visualizer;

namespace TouchScript.Examples.Cube
{
    public class CustomTouchProxy : TouchProxy
    {
        protected override void updateOnce(TouchPoint touch)
        {
            if (touch.InputSource is RedirectInput) 
			{
                base.Hide();
			}
            base.updateOnce(touch);
        }
    }
}
