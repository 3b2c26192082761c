// Stands in for LLEAP.ScenarioCloud (outside library): the signed-in cloud account.
namespace LLEAP.ScenarioCloud
{
    public class LoginData
    {
        public string SignInName { get; set; }
    }
}
