/*
 * Passes activations that resume after a web authentication broker call to
 * YoutubeHelper.ContinueAuthenticationAsync; other activation kinds, and args that don't implement
 * the continuation interface, are ignored.
 */
using Windows.ApplicationModel.Activation;

namespace Renrebex.Utils
{
    public class TalkingFriendsContinuationManager
    {
        public static void ApplicationActivated(IActivatedEventArgs args)
        {
            if (args.Kind == ActivationKind.WebAuthenticationBrokerContinuation)
            {
                Windows.ApplicationModel.Activation.IWebAuthenticationBrokerContinuationEventArgs webAuthBroker = args as Windows.ApplicationModel.Activation.IWebAuthenticationBrokerContinuationEventArgs;
                if (webAuthBroker != null)
                {
                    Renrebex.Sharing.YoutubeHelper.ContinueAuthenticationAsync(webAuthBroker);
                }
            }
        }
    }
}
