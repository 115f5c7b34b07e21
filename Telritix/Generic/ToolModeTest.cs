/*
 * Whether the tool runs in full tool mode (register map shown). From app setting TOOL_MODE, true by default.
 */
using System.Configuration;

namespace Telritix.Generic
{
    public class ToolModeTest
    {
        private static readonly ToolModeTest m_instance = new ToolModeTest();
        private readonly bool m_toolMode = true;

        private ToolModeTest()
        {
            bool mode;
            if (bool.TryParse(ConfigurationManager.AppSettings["TOOL_MODE"], out mode))
                m_toolMode = mode;
        }

        public static ToolModeTest Instance
        {
            get { return m_instance; }
        }

        public bool ToolMode
        {
            get { return m_toolMode; }
        }
    }
}
