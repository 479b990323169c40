using System.Xml;
using System.Text;
namespace NClay.Web.Service
{
    /// <summary>
    /// Writes a Result element holding the presenter's XML, followed by exactly one Exception
    /// element, which is empty when there is no error.
    /// </summary>
    internal class XMLOutputHandler : IOutputHandler
    {
        public void Execute(IFormContext context, object presenter)
        {
            string Message = "";
            context.Response.Clear();
            context.Response.ContentType = "text/xml";
            XmlWriter writer = new XmlTextWriter(context.Response.OutputStream, Encoding.UTF8);
            writer.WriteStartElement("Result");
            if (context.AppError != null)
                Message = context.AppError.Message;
            if (presenter != null)
            {
                try
                {
                    PresenterXMLBuilder builder = PresenterXMLBuilderFactory.GetBuilder(presenter.GetType());
                    // The presenter's XML is made apart and copied whole, so a failure leaves no
                    // element open inside Result.
                    StringBuilder xml = new StringBuilder();
                    using (XmlWriter part = new XmlTextWriter(new System.IO.StringWriter(xml)))
                        builder.Builder(part, presenter);
                    writer.WriteRaw(xml.ToString());
                }
                catch (System.Exception err)
                {
                    // A builder failure replaces any AppError message, and none of the presenter's
                    // XML is written.
                    Message = err.Message;
                }
            }
            // Exception always comes after the presenter content, as the last child of Result.
            writer.WriteStartElement("Exception");
            writer.WriteValue(Message);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Flush();
        }
    }
}
