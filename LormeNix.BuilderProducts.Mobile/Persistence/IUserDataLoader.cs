/*
 * Declares saving a UserData record to a file path and loading it back.
 */
namespace LormeNix.BuilderProducts.Mobile.Persistence
{
    public interface IUserDataLoader
    {
        void SaveData(string filePath, UserData userData);

        UserData LoadData(string filePath);
    }
}
