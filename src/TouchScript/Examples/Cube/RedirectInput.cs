using TouchScript.InputSources;

namespace TouchScript.Examples.Cube
{
    /// <summary>
    /// Input source for touches redirected from the render-texture view; LayerDelegate sends them
    /// to the render-texture layer only.
    /// </summary>
    public class RedirectInput : InputSource
    {
    }
}
