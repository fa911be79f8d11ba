/*
 * XML-serializable model of translations. A Translation named by an attribute holds Usage
 * elements, each Usage holds Category elements, and each Category holds Entry elements. An Entry's
 * text is the translated string and its Id attribute identifies it. Form Unqualified keeps these
 * child element names unqualified.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TaldaLix.Translation
{
    public class Translation
    {
        [XmlAttribute()]
        public ThreeLetterIsoId Name;

        [XmlElement("Usage", Form = XmlSchemaForm.Unqualified)]
        public List<Usage> Usages;
    }
    public class Usage
    {
        [XmlAttribute()]
        public TranslationUsageId Name;

        [XmlElement("Category", Form = XmlSchemaForm.Unqualified)]
        public List<TranslationCategory> Categories;
    }
    public class TranslationCategory
    {
        [XmlElement("Entry", Form = XmlSchemaForm.Unqualified)]
        public List<TranslationEntry> Entries;

        [XmlAttribute()]
        public TranslationCategoryId Name;
    }
    public class TranslationEntry
    {
        [XmlText()]
        public string Value;

        [XmlAttribute()]
        public TranslationEntryId Id;
    }
}
