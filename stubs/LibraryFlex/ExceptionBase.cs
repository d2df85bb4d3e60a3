// Stand-in for LibraryFlex's ExceptionBase (the library is not to be had here): an error with a message for the user.
namespace LibraryFlex.Exception
{
    public class ExceptionBase : System.Exception
    {
        public string DisplayMessage { get; }

        public ExceptionBase(string displayMessage) : base(displayMessage)
        {
            DisplayMessage = displayMessage;
        }
    }
}
