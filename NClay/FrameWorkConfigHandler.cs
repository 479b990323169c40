using System.Configuration;
using System.Xml;

namespace NClay
{
    /// <summary>
    /// Handler of the framework's config section, declared as
    /// &lt;section name="NClay" type="NClay.FrameWorkConfigHandler, NClay"/&gt;; its &lt;Web&gt; node
    /// lists the assemblies that the web library scans, and &lt;Data provider="..."/&gt; names the
    /// data layer's DbProviderFactory type.
    /// </summary>
    public class FrameWorkConfigHandler : IConfigurationSectionHandler
    {
        public const string SECTION_NAME = "NClay";

        private static FrameWorkConfigHandler mConfig;

        private XmlNode mWeb;

        private XmlNode mData;

        /// <summary>
        /// 配置信息; never null, and Web is null when the application has no section.
        /// </summary>
        public static FrameWorkConfigHandler Config
        {
            get
            {
                if (mConfig == null)
                    mConfig = ConfigurationManager.GetSection(SECTION_NAME) as FrameWorkConfigHandler ?? new FrameWorkConfigHandler();
                return mConfig;
            }
        }

        /// <summary>
        /// Web配置节点
        /// </summary>
        public XmlNode Web
        {
            get { return mWeb; }
        }

        /// <summary>
        /// Data配置节点
        /// </summary>
        public XmlNode Data
        {
            get { return mData; }
        }

        public object Create(object parent, object configContext, XmlNode section)
        {
            FrameWorkConfigHandler result = new FrameWorkConfigHandler();
            result.mWeb = section.SelectSingleNode("Web");
            result.mData = section.SelectSingleNode("Data");
            return result;
        }
    }
}
