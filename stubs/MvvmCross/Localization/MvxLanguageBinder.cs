// Stands in for MvvmCross.Localization's MvxLanguageBinder: looks a key up in the registered IMvxTextProvider.
namespace MvvmCross.Localization
{
    // The provider is resolved on each lookup, so binders made before registration (or before a reset) still work.
    public class MvxLanguageBinder : IMvxLanguageBinder
    {
        private readonly string namespaceName;
        private readonly string typeName;

        public MvxLanguageBinder(string namespaceName, string typeName)
        {
            this.namespaceName = namespaceName;
            this.typeName = typeName;
        }

        public string GetText(string entryKey) => Mvx.IoCProvider.Resolve<IMvxTextProvider>().GetText(namespaceName, typeName, entryKey);

        public string GetText(string entryKey, params object[] args) => string.Format(GetText(entryKey), args);
    }
}
