// Stands in for SimStore.Config (outside library, the SimStore user interface): sets up the
// services and views the store's screens are made from.
namespace SimStore
{
    public static class Config
    {
        public static void InitializeLocators()
        {
            ServiceLocator.Instance.Register<IMessageBoxService>(new MessageBoxService());
        }
    }
}
