// Stand-in for the phone: the Silverlight XAML loader behind Application.LoadComponent. It builds
// the element tree of an embedded XAML onto its component: elements, properties, events, x:Name,
// x:Key resources, {StaticResource} and {Binding} (TwoWay bindings write back to their source).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace PhoneEmulator
{
    /// <summary>
    /// Attached properties such as Grid.Row are skipped in this stub, unlike Silverlight, which
    /// sets them on the element.
    /// </summary>
    static class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        const BindingFlags AnyInstance = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static void Load(object component, XDocument xaml) => Fill(component, xaml.Root, component);

        static void Fill(object target, XElement element, object component)
        {
            foreach (var attribute in element.Attributes())
                SetAttribute(target, attribute, component);
            foreach (var child in element.Elements())
            {
                var dot = child.Name.LocalName.IndexOf('.');
                if (dot < 0)
                {
                    AddContent(target, Create(child, component));
                    continue;
                }
                // Property element: Resources, ApplicationLifetimeObjects, ApplicationBar; others are passed over.
                var property = target.GetType().GetProperty(child.Name.LocalName.Substring(dot + 1));
                var value = property?.GetValue(target);
                foreach (var item in child.Elements())
                {
                    if (value is IDictionary dictionary)
                        dictionary[item.Attribute(X + "Key").Value] = Create(item, component);
                    else if (value is IList list)
                        list.Add(Create(item, component));
                    else if (property != null)
                        property.SetValue(target, Create(item, component));
                }
            }
        }

        static object Create(XElement element, object component)
        {
            var clr = element.Name.NamespaceName.StartsWith("clr-namespace:")
                ? new[] { element.Name.NamespaceName.Substring(14).Split(';')[0] }
                : new[] { "System.Windows.Controls", "System.Windows" };
            var type = clr.SelectMany(ns => new[] { typeof(XamlLoader).Assembly, component.GetType().Assembly }.Select(a => a.GetType(ns + "." + element.Name.LocalName)))
                .FirstOrDefault(t => t != null) ?? throw new InvalidOperationException("Unknown XAML element " + element.Name);
            var created = Activator.CreateInstance(type);
            Fill(created, element, component);
            return created;
        }

        static void AddContent(object target, object child)
        {
            switch (target)
            {
                case Panel panel:
                    panel.Children.Add((UIElement)child);
                    break;
                case ApplicationBar bar:
                    bar.Buttons.Add((ApplicationBarIconButton)child);
                    return;
                case ContentControl control:
                    control.Content = child;
                    break;
            }
            if (child is FrameworkElement element)
                element.Parent = target as FrameworkElement;
        }

        static void SetAttribute(object target, XAttribute attribute, object component)
        {
            var name = attribute.Name.LocalName;
            if (attribute.Name == X + "Name")
            {
                ((FrameworkElement)component).NameScope[attribute.Value] = target;
                ((FrameworkElement)target).Name = attribute.Value;
                return;
            }
            if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None || name.Contains('.'))
                return;
            var handlerEvent = target.GetType().GetEvent(name);
            if (handlerEvent != null)
            {
                var handler = component.GetType().GetMethod(attribute.Value, AnyInstance);
                handlerEvent.AddEventHandler(target, Delegate.CreateDelegate(handlerEvent.EventHandlerType, component, handler));
                return;
            }
            var property = target.GetType().GetProperty(name);
            // An attribute that names no writable property is ignored in this stub, unlike
            // Silverlight, which fails the load with a XamlParseException.
            if (property == null || !property.CanWrite)
                return;
            var text = attribute.Value;
            if (text.StartsWith("{Binding"))
                Bind(target, property, text, component);
            else if (text.StartsWith("{StaticResource"))
                property.SetValue(target, Resource(text, component));
            else
                property.SetValue(target, Convert(text, property.PropertyType));
        }

        /// <summary>{Binding Path=A.B, Source={StaticResource K}, Mode=TwoWay}: a dotted path read by reflection.</summary>
        static void Bind(object target, PropertyInfo property, string markup, object component)
        {
            string path = null, mode = null;
            object source = null;
            foreach (var part in markup.Substring(8, markup.Length - 9).Split(',').Select(p => p.Trim()).Where(p => p != ""))
            {
                var pair = part.Split('=', 2);
                if (pair.Length == 1 || pair[0] == "Path")
                    path = pair[pair.Length - 1];
                else if (pair[0] == "Source")
                    source = Resource(pair[1], component);
                else if (pair[0] == "Mode")
                    mode = pair[1];
            }
            var steps = path.Split('.');
            var owner = source;
            foreach (var step in steps.Take(steps.Length - 1))
                owner = owner.GetType().GetProperty(step).GetValue(owner);
            var sourceProperty = owner.GetType().GetProperty(steps.Last());
            // The source value is copied once here, unlike Silverlight's default OneWay binding,
            // which also updates the target whenever the source raises PropertyChanged.
            property.SetValue(target, sourceProperty.GetValue(owner));
            if (mode == "TwoWay")
                ((DependencyObject)target).WriteBacks[property.Name] = value => sourceProperty.SetValue(owner, value);
        }

        /// <summary>{StaticResource K}: the page's resources, then the application's.</summary>
        static object Resource(string markup, object component)
        {
            var key = markup.Trim('{', '}').Substring(14).Trim();
            return (component as FrameworkElement)?.Resources.GetValueOrDefault(key)
                ?? Application.Current.Resources.GetValueOrDefault(key)
                ?? throw new InvalidOperationException("No resource " + key);
        }

        static object Convert(string text, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(Uri))
                return new Uri(text, UriKind.RelativeOrAbsolute);
            if (type == typeof(object))
                return text;
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
