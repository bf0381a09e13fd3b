/*
 * Public case-folding options for names, and an internal set of parser states.
 */
namespace Sgml {
    public enum CaseFolding {
        None,
        ToUpper,
        ToLower
    }

    enum State {
        Initial,
        Markup,
        EndTag,
        Attr,
        AttrValue,
        Text,
        PartialTag,
        AutoClose,
        CData,
        PartialText,
        PseudoStartTag,
        Eof
    } ;
}
