/*
 * Enums for SGML DTD declarations: attribute default kinds (#FIXED, #REQUIRED, #IMPLIED), declared
 * content, occurrence indicators (?, *, +), group connectors (&, |, ,) and attribute value types.
 * Each enum's first member is 0, so an unset field reads as Default, Required or None.
 */
namespace Sgml
{
    public enum AttributePresence
    {
        Default,
        Fixed,
        Required,
        Implied
    }

    public enum DeclaredContent
    {
        Default,
        CDATA,
        RCDATA,
        EMPTY
    }

    public enum Occurrence
    {
        Required,
        Optional,
        ZeroOrMore,
        OneOrMore
    }

    public enum GroupType
    {
        None,
        And,
        Or,
        Sequence
    } ;

    public enum AttributeType
    {
        Default,
        CDATA,
        ENTITY,
        ENTITIES,
        ID,
        IDREF,
        IDREFS,
        NAME,
        NAMES,
        NMTOKEN,
        NMTOKENS,
        NUMBER,
        NUMBERS,
        NUTOKEN,
        NUTOKENS,
        NOTATION,
        ENUMERATION
    };
}
