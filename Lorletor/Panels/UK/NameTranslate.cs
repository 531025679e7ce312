/*
 * Expands resource references in names: each {Key} is replaced by the resource string of that name
 * from the UK Resources set, and text outside braces is kept. A name without '{' comes back
 * unchanged and touches no resources. The ResourceManager is created on first need and kept in the
 * static RM, which callers may also set beforehand.
 */
using System;
using System.Text;
using System.Resources;

namespace Lorletor.Panels.UK
{
    //changes names in the standard panel type codebase to one specified in the language resource file.
    //format is "Normal Text {Resource Name}" - e.g: "A2P {DeviceType_A2P}"
    public class NameTranslate
    {
        public static ResourceManager RM = null;
        public static string sTranlate(string name)
        {
            int startIdx = name.IndexOf('{', 0);
            if (startIdx == -1) return name;
            StringBuilder b = new StringBuilder();
            b.Append(name.Substring(0, startIdx));
            if (RM == null)
                RM = new ResourceManager("Lorletor.Panel.ConfigTransfer.UK.Properties.Resources", typeof(Lorletor.Panel.ConfigTransfer.UK.Properties.Resources).Assembly);
            while (startIdx > -1)
            {
                int endIdx = name.IndexOf('}', startIdx);
                // A '{' with no later '}', or a key with no resource, throws with the
                // TranslationNotExist text formatted with the whole name.
                if (endIdx == -1)
                    throw new Exception(string.Format(Lorletor.Panel.ConfigTransfer.UK.Properties.Resources.TranslationNotExist, name));
                string resName = name.Substring(startIdx + 1, endIdx - startIdx - 1);
                string sres = RM.GetString(resName);
                if (sres == null)
                    throw new Exception(string.Format(Lorletor.Panel.ConfigTransfer.UK.Properties.Resources.TranslationNotExist, name));
                b.Append(sres);
                // The next '{' is searched from the closing brace, and the text in between is
                // copied, so "A {X} B {Y}" becomes "A " + X + " B " + Y.
                startIdx = name.IndexOf('{', endIdx);                
                    if (startIdx == -1)
                        b.Append(name.Substring(endIdx + 1, name.Length - endIdx - 1));
                    else
                        b.Append(name.Substring(endIdx + 1, startIdx - endIdx - 1));
            }
            return b.ToString();
        }
    }
}
