using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;

namespace XmlParsingDom
{
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, including postbacks, so each visit appends one more greeting and
        /// the page lists one more message next time.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Ensure synchronous access to our app state
            lock (Application)
            {
                //Load XML
                XmlDocument doc = new XmlDocument();
                // The load, render and save must all stay inside the lock so two visits cannot
                // read the same file and overwrite each other's appended message.
                doc.Load(Server.MapPath("~/App_Data/Data.xml"));

                //Get all message elements
                XmlNodeList messages = doc.GetElementsByTagName("message");

                //Iterate across elements
                foreach (XmlElement message in messages)
                {
                    //Build HTML elements
                    HtmlGenericControl container = new HtmlGenericControl("div");
                    HtmlGenericControl to = new HtmlGenericControl("div");
                    // InnerText encodes the attribute values, so markup stored in the file is
                    // shown as text rather than rendered.
                    to.InnerText = message.GetAttribute("to");
                    HtmlGenericControl from = new HtmlGenericControl("div");
                    from.InnerText = message.GetAttribute("from");
                    HtmlGenericControl body = new HtmlGenericControl("div");
                    // Takes the concatenated text of all descendants, so nested elements inside a
                    // message lose their tags.
                    body.InnerText = message.InnerText;

                    //Wrap elements in container
                    container.Controls.Add(to);
                    container.Controls.Add(from);
                    container.Controls.Add(body);

                    //Add container to page
                    form1.Controls.Add(container);
                }



                //Create an element
                XmlElement newMessage = doc.CreateElement("message");

                //Create and add attributes
                XmlAttribute toAttr = doc.CreateAttribute("to");
                // The new message is appended after rendering, so it first appears on the next
                // visit.
                toAttr.Value = "Alice";
                XmlAttribute fromAttr = doc.CreateAttribute("from");
                fromAttr.Value = "Bob";

                newMessage.Attributes.Append(toAttr);
                newMessage.Attributes.Append(fromAttr);

                //Add inner text
                newMessage.InnerText = "Hello from code";

                //Get parent element
                XmlNodeList groups = doc.GetElementsByTagName("messages");

                //Insert element into parent
                groups[0].AppendChild(newMessage);

                //Save new XML
                doc.Save(Server.MapPath("~/App_Data/Data.xml"));
            }
        }
    }
}
