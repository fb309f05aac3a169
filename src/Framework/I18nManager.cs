/*
 * Singleton front for string lookup that returns null for a null key and otherwise defers to
 * I18NStrings.
 */
namespace Framework
{
    public sealed class I18NManager : UnitySingleton<I18NManager>
    {
        protected I18NManager() {}

        public string GetString(string key)
        {
            if (key == null)
            {
                return null;
            }
            return I18NStrings.Get(key);
        }
    }
}
