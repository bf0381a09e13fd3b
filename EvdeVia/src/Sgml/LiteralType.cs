/*
 * Kinds of SGML literals: CDATA, SDATA and processing instruction.
 */
namespace Sgml {
    public enum LiteralType {
        CDATA,
        SDATA,
        PI
    } ;
}
