// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): writes a layout to XML, reads
// it back, and joins a read layout to the contents of the current one (by ContentId). Layout file:
//   <LayoutRoot><RootPanel Orientation=".."><LayoutAnchorablePane Id=".." DockWidth="250">
//   <LayoutAnchorable ContentId=".." Title=".." IsSelected="true"/>...</LayoutAnchorablePane>
//   <LayoutDocumentPane/><LayoutPanel ..>..</LayoutPanel></RootPanel>
//   <Hidden><LayoutAnchorable ContentId=".." PreviousContainerId=".." PreviousContainerIndex="0"/></Hidden></LayoutRoot>
// Sizes are GridLength text: "250" (pixels), "2*" (share), "Auto". Unknown elements and
// attributes are skipped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;

namespace Xceed.Wpf.AvalonDock.Layout.Serialization
{
    internal static class LayoutXml
    {
        public static void Write(LayoutRoot layout, XmlWriter writer)
        {
            var root = new XElement("LayoutRoot");
            if (layout.RootPanel != null)
            {
                root.Add(WritePanel(layout.RootPanel, "RootPanel"));
            }
            var hidden = new XElement("Hidden");
            foreach (var anchorable in layout.Hidden)
            {
                var element = WriteContent(anchorable);
                var pane = anchorable.PreviousContainer;
                if (pane != null && pane.Root == layout)
                {
                    element.Add(new XAttribute("PreviousContainerId", PaneId(pane)));
                    element.Add(new XAttribute("PreviousContainerIndex", anchorable.PreviousContainerIndex));
                }
                hidden.Add(element);
            }
            root.Add(hidden);
            new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(writer);
        }

        public static LayoutRoot Read(XmlReader reader)
        {
            var document = XDocument.Load(reader);
            var root = document.Root;
            if (root == null || root.Name.LocalName != "LayoutRoot")
            {
                throw new XmlException("A layout file must have LayoutRoot as its root element.");
            }
            var layout = new LayoutRoot();
            var rootPanel = root.Element("RootPanel");
            layout.RootPanel = rootPanel != null ? (LayoutPanel)ReadElement(rootPanel, true) : null;
            var panes = new Dictionary<string, ILayoutPane>();
            foreach (var pane in layout.Descendents().OfType<ILayoutPane>())
            {
                panes[PaneId(pane)] = pane;
            }
            var hidden = root.Element("Hidden");
            if (hidden != null)
            {
                foreach (var element in hidden.Elements("LayoutAnchorable"))
                {
                    var anchorable = (LayoutAnchorable)ReadElement(element, false);
                    var id = (string)element.Attribute("PreviousContainerId");
                    ILayoutPane pane;
                    if (id != null && panes.TryGetValue(id, out pane))
                    {
                        anchorable.PreviousContainer = pane;
                        anchorable.PreviousContainerIndex = (int?)element.Attribute("PreviousContainerIndex") ?? -1;
                    }
                    layout.Hidden.Add(anchorable);
                }
            }
            layout.ActiveContent = layout.Descendents().OfType<LayoutContent>().FirstOrDefault(c => c.IsActive);
            return layout;
        }

        /// <summary>
        /// Gives each content of the read layout the object of the current layout's content with
        /// the same ContentId, through the callback, and drops those left without one.
        /// </summary>
        public static void Join(LayoutRoot layout, LayoutRoot previous, object sender, EventHandler<LayoutSerializationCallbackEventArgs> callback)
        {
            var previousContents = previous == null
                ? new List<LayoutContent>()
                : previous.Descendents().OfType<LayoutContent>().Where(c => c.ContentId != null).ToList();
            foreach (var model in layout.Descendents().OfType<LayoutContent>().ToList())
            {
                var match = model.ContentId == null ? null : previousContents.FirstOrDefault(c => c.ContentId == model.ContentId);
                var args = new LayoutSerializationCallbackEventArgs(model, match != null ? match.Content : null);
                if (callback != null)
                {
                    callback(sender, args);
                }
                if (args.Cancel || args.Content == null)
                {
                    model.Parent.RemoveChild(model);
                }
                else
                {
                    model.Content = args.Content;
                }
            }
        }

        static XElement WritePanel(ILayoutElement element, string name)
        {
            var panel = element as LayoutPanel;
            if (panel != null)
            {
                var result = new XElement(name ?? "LayoutPanel", new XAttribute("Orientation", panel.Orientation));
                WriteSize(result, panel.DockWidth, panel.DockHeight);
                foreach (var child in panel.Children)
                {
                    result.Add(WritePanel(child, null));
                }
                return result;
            }
            var anchorablePane = element as LayoutAnchorablePane;
            if (anchorablePane != null)
            {
                var result = new XElement("LayoutAnchorablePane", new XAttribute("Id", anchorablePane.Id));
                if (anchorablePane.Name != null)
                {
                    result.Add(new XAttribute("Name", anchorablePane.Name));
                }
                WriteSize(result, anchorablePane.DockWidth, anchorablePane.DockHeight);
                result.Add(anchorablePane.Children.Select(WriteContent));
                return result;
            }
            var documentPane = (LayoutDocumentPane)element;
            var pane = new XElement("LayoutDocumentPane", new XAttribute("Id", documentPane.Id));
            if (documentPane.Name != null)
            {
                pane.Add(new XAttribute("Name", documentPane.Name));
            }
            WriteSize(pane, documentPane.DockWidth, documentPane.DockHeight);
            pane.Add(documentPane.Children.Select(WriteContent));
            return pane;
        }

        static void WriteSize(XElement element, GridLength width, GridLength height)
        {
            element.Add(new XAttribute("DockWidth", FormatLength(width)));
            element.Add(new XAttribute("DockHeight", FormatLength(height)));
        }

        static XElement WriteContent(LayoutContent content)
        {
            var anchorable = content as LayoutAnchorable;
            var element = new XElement(anchorable != null ? "LayoutAnchorable" : "LayoutDocument");
            if (content.Title != null)
            {
                element.Add(new XAttribute("Title", content.Title));
            }
            if (content.ContentId != null)
            {
                element.Add(new XAttribute("ContentId", content.ContentId));
            }
            element.Add(new XAttribute("IsSelected", content.IsSelected));
            if (content.IsActive)
            {
                element.Add(new XAttribute("IsActive", true));
            }
            if (content.IsFloating)
            {
                element.Add(new XAttribute("IsFloating", true));
            }
            element.Add(new XAttribute("CanClose", content.CanClose));
            element.Add(new XAttribute("CanFloat", content.CanFloat));
            if (anchorable != null)
            {
                element.Add(new XAttribute("CanHide", anchorable.CanHide));
                element.Add(new XAttribute("CanAutoHide", anchorable.CanAutoHide));
            }
            return element;
        }

        static ILayoutElement ReadElement(XElement element, bool isRootPanel)
        {
            var name = isRootPanel ? "LayoutPanel" : element.Name.LocalName;
            switch (name)
            {
                // AvalonDock has its own LayoutAnchorablePaneGroup and LayoutDocumentPaneGroup
                // classes, while this stub reads both as a plain LayoutPanel, so a layout written
                // back out names them LayoutPanel.
                case "LayoutPanel":
                case "LayoutAnchorablePaneGroup":
                case "LayoutDocumentPaneGroup":
                    var panel = new LayoutPanel();
                    var orientation = (string)element.Attribute("Orientation");
                    if (orientation != null)
                    {
                        panel.Orientation = (Orientation)Enum.Parse(typeof(Orientation), orientation, true);
                    }
                    panel.DockWidth = ReadLength(element, "DockWidth");
                    panel.DockHeight = ReadLength(element, "DockHeight");
                    foreach (var child in element.Elements())
                    {
                        var read = ReadElement(child, false) as ILayoutPanelElement;
                        if (read != null)
                        {
                            panel.Children.Add(read);
                        }
                    }
                    return panel;
                case "LayoutAnchorablePane":
                    var anchorablePane = new LayoutAnchorablePane();
                    anchorablePane.Id = (string)element.Attribute("Id");
                    anchorablePane.Name = (string)element.Attribute("Name");
                    anchorablePane.DockWidth = ReadLength(element, "DockWidth");
                    anchorablePane.DockHeight = ReadLength(element, "DockHeight");
                    foreach (var child in element.Elements("LayoutAnchorable"))
                    {
                        anchorablePane.Children.Add((LayoutAnchorable)ReadElement(child, false));
                    }
                    return anchorablePane;
                case "LayoutDocumentPane":
                    var documentPane = new LayoutDocumentPane();
                    documentPane.Id = (string)element.Attribute("Id");
                    documentPane.Name = (string)element.Attribute("Name");
                    documentPane.DockWidth = ReadLength(element, "DockWidth");
                    documentPane.DockHeight = ReadLength(element, "DockHeight");
                    foreach (var child in element.Elements())
                    {
                        var content = ReadElement(child, false) as LayoutContent;
                        if (content != null)
                        {
                            documentPane.Children.Add(content);
                        }
                    }
                    return documentPane;
                case "LayoutAnchorable":
                case "LayoutDocument":
                    LayoutContent result;
                    if (name == "LayoutAnchorable")
                    {
                        var anchorable = new LayoutAnchorable();
                        anchorable.CanHide = ReadBool(element, "CanHide", true);
                        anchorable.CanAutoHide = ReadBool(element, "CanAutoHide", true);
                        result = anchorable;
                    }
                    else
                    {
                        result = new LayoutDocument();
                    }
                    result.Title = (string)element.Attribute("Title");
                    result.ContentId = (string)element.Attribute("ContentId");
                    result.CanClose = ReadBool(element, "CanClose", result.CanClose);
                    result.CanFloat = ReadBool(element, "CanFloat", true);
                    result.IsFloating = ReadBool(element, "IsFloating", false);
                    result.IsSelected = ReadBool(element, "IsSelected", false);
                    result.IsActive = ReadBool(element, "IsActive", false);
                    return result;
                default:
                    return null;
            }
        }

        static bool ReadBool(XElement element, string name, bool defaultValue)
        {
            var attribute = element.Attribute(name);
            return attribute == null ? defaultValue : bool.Parse(attribute.Value);
        }

        static string PaneId(ILayoutElement pane)
        {
            var anchorablePane = pane as LayoutAnchorablePane;
            return anchorablePane != null ? anchorablePane.Id : ((LayoutDocumentPane)pane).Id;
        }

        static string FormatLength(GridLength length)
        {
            if (length.IsAuto)
            {
                return "Auto";
            }
            var value = length.Value.ToString(CultureInfo.InvariantCulture);
            return length.IsStar ? value + "*" : value;
        }

        static GridLength ReadLength(XElement element, string name)
        {
            var text = (string)element.Attribute(name);
            if (text == null)
            {
                return new GridLength(1.0, GridUnitType.Star);
            }
            text = text.Trim();
            if (string.Equals(text, "Auto", StringComparison.OrdinalIgnoreCase))
            {
                return GridLength.Auto;
            }
            if (text.EndsWith("*"))
            {
                var share = text.Substring(0, text.Length - 1);
                return new GridLength(share.Length == 0 ? 1.0 : double.Parse(share, CultureInfo.InvariantCulture), GridUnitType.Star);
            }
            return new GridLength(double.Parse(text, CultureInfo.InvariantCulture), GridUnitType.Pixel);
        }
    }
}
