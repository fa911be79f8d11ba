using TaldaLix.Translation;

namespace easySET.LookupTablesXml
{
    /// <summary>
    /// Translation lookups written as calls on the id itself.
    /// </summary>
    public static class TranslationExtensions
    {
        public static string GetTranslation(this ParameterSetName curParaSetId)
        {
            return TranslationMapping.GetTranslation(curParaSetId);
        }

        public static string GetTranslation(this TranslationEntryId curTranslationId)
        {
            return TranslationProvider.GetTranslation(curTranslationId);
        }
    }
}
