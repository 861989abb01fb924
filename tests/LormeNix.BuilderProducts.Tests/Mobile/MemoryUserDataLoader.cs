using LormeNix.BuilderProducts.Mobile.Persistence;

namespace LormeNix.BuilderProducts.Tests.Mobile
{
    /// <summary>Keeps the saved user data in memory instead of the app's user data file.</summary>
    internal sealed class MemoryUserDataLoader : IUserDataLoader
    {
        /// <summary>
        /// The path is ignored. Load returns the last saved object itself, or null before any save.
        /// </summary>
        public UserData Saved;

        public void SaveData(string filePath, UserData userData) => Saved = userData;

        public UserData LoadData(string filePath) => Saved;
    }
}
