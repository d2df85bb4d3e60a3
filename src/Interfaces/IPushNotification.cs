/*
 * Platform service that returns the device's push notification token.
 */
namespace SolleRo.Interfaces
{
    public interface IPushNotification
    {
        string GetToken();
    }
}
