/*
 * Holds one wizard message: its text plus optional details, image and Aux strings, all set by the
 * constructor and read-only afterwards.
 */
namespace Zalrevel.Startup
{
    public class WizardMessage
    {
        public string Image { get; private set; }
        public string Message { get; private set;  }
        public string Details { get; private set;  }
        public string Aux { get; private set;  }
        public WizardMessage(string message, string details = null, string image = "", string aux = "")
        {
            this.Message = message;
            this.Details = details;
            this.Image = image;
            this.Aux = aux;
        }
    }
}
