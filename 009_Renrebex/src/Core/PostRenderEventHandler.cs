/*
 * Event signature for handlers that run after rendering, taking PostRenderEventArgs.
 */
namespace Renrebex.Core
{
    public delegate void PostRenderEventHandler(object sender, PostRenderEventArgs e);
}
