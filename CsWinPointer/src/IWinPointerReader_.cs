/*
 * Exposes the Java class bound to IWinPointerReader, read from the proxy's cached staticClass.
 */
using net.sf.jni4net.attributes;

namespace CsWinPointer{
    public class IWinPointerReader_
    {
        public static java.lang.Class _class
        {
            get{ return CsWinPointer.__IWinPointerReader.staticClass; }
        }

    }
}
