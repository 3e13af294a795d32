// Stand-in for the XAML loader of the Silverlight plug-in: builds a component's element tree from
// the XAML embedded in its assembly. Element names map to the types of System.Windows.Controls.
using System.ComponentModel;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        private static readonly XName Class = XNamespace.Get("http://schemas.microsoft.com/winfx/2006/xaml") + "Class";

        /// <summary>Loads "/Assembly;component/File.xaml" from the component's assembly into the component.</summary>
        internal static void Load(object component, Uri resourceLocator)
        {
            string file = resourceLocator.OriginalString.Split(";component/")[1];
            using var stream = component.GetType().Assembly.GetManifestResourceStream(file);
            var names = new Dictionary<string, object>();
            Fill(component, XElement.Load(stream), component, names);
            if (component is FrameworkElement element)
                element.Names = names;
        }

        /// <summary>
        /// Attributes set properties, converted to their types, or attach events to the component's
        /// handler of that name; x:Name sets Name and registers it; child elements fill the content.
        /// </summary>
        private static void Fill(object target, XElement xaml, object component, Dictionary<string, object> names)
        {
            var type = target.GetType();
            foreach (var attribute in xaml.Attributes())
            {
                if (attribute.IsNamespaceDeclaration || attribute.Name == Class)
                    continue;
                string member = attribute.Name.LocalName;
                var handler = type.GetEvent(member);
                if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                else
                {
                    var property = type.GetProperty(member);
                    property.SetValue(target, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(attribute.Value));
                }
            }
            if (target is FrameworkElement { Name: { } name })
                names[name] = target;
            foreach (var child in xaml.Elements())
            {
                var element = Activator.CreateInstance(typeof(Xaml).Assembly.GetType("System.Windows.Controls." + child.Name.LocalName));
                Fill(element, child, component, names);
                if (target is StackPanel panel)
                    panel.Children.Add((UIElement)element);
                else
                    type.GetProperty("Content").SetValue(target, element);
            }
        }
    }
}
