// Stand-in for Silverlight's XAML parser behind Application.LoadComponent: it builds the element
// tree from a XAML file embedded in an assembly, sets what the stand-in models (names, events,
// properties and Canvas offsets) and reads past the rest (layout, fonts, brushes, bindings).
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        const string Xaml = "http://schemas.microsoft.com/winfx/2006/xaml", ClrPrefix = "clr-namespace:", Component = ";component/";
        static readonly string[] PresentationNamespaces = { "System.Windows", "System.Windows.Controls", "System.Windows.Media", "System.Windows.Shapes" };
        static readonly string[] ContentProperties = { "Children", "Items", "Content", "Child" };

        /// <summary>Loads "/Assembly;component/path", or a path relative to the application's
        /// assembly, into component, the root element; a missing resource throws.</summary>
        internal static void Load(object component, Uri uri)
        {
            string location = uri.OriginalString;
            int split = location.IndexOf(Component, StringComparison.Ordinal);
            Assembly assembly = split < 0 ? Application.Current.GetType().Assembly : Assembly.Load(location.Substring(1, split - 1));
            string path = split < 0 ? location.TrimStart('/') : location.Substring(split + Component.Length);
            foreach (AssemblyName reference in assembly.GetReferencedAssemblies()) Assembly.Load(reference);
            using Stream stream = assembly.GetManifestResourceStream(path)
                ?? throw new IOException($"Cannot find the resource '{uri}' in {assembly.GetName().Name}.");
            Fill(component, XElement.Load(stream), component, 0);
        }

        static void Fill(object target, XElement element, object root, int depth)
        {
            int childDepth = depth;
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.IsNamespaceDeclaration || attribute.Name == XName.Get("Class", Xaml)) continue;
                if (name == "Name")
                {
                    (root as FrameworkElement)?.nameScope.Add((attribute.Value, target, depth));
                    if (target is FrameworkElement named) named.Name = attribute.Value;
                    childDepth = depth + 1;
                }
                else if (target.GetType().GetEvent(name) is EventInfo handled)
                    handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, root,
                        root.GetType().GetMethod(attribute.Value, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)));
                else SetMember(target, name, attribute.Value, attribute.Name.NamespaceName);
            }

            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                int dot = name.IndexOf('.');
                if (dot < 0)
                {
                    object content = Create(child, root, childDepth);
                    // The content property is the first of these names the type has, not the one
                    // its ContentProperty attribute names as in Silverlight.
                    PropertyInfo property = ContentProperties.Select(p => target.GetType().GetProperty(p)).FirstOrDefault(p => p != null);
                    if (property?.GetValue(target) is IList items) items.Add(content);
                    else property?.SetValue(target, content);
                }
                else if (target.GetType().GetProperty(name.Substring(dot + 1)) is PropertyInfo property)
                    foreach (XElement item in child.Elements())
                        if (property.GetValue(target) is IList items) items.Add(Create(item, root, childDepth));
                        else property.SetValue(target, Create(item, root, childDepth));
            }
        }

        static object Create(XElement element, object root, int depth)
        {
            // An unknown element throws NotSupportedException here, where Silverlight's parser
            // raises XamlParseException.
            Type type = Resolve(element.Name.LocalName, element.Name.NamespaceName)
                ?? throw new NotSupportedException($"The stand-in has no type for the XAML element {element.Name}.");
            object created = Activator.CreateInstance(type);
            Fill(created, element, root, depth);
            return created;
        }

        /// <summary>Sets the property name, or the attached "Owner.Prop" through Owner.SetProp, from
        /// text or a value; what the stand-in does not model is left alone.</summary>
        internal static void SetMember(object target, string name, object value, string ns)
        {
            // Unknown members and values that will not convert are skipped without error, where
            // Silverlight's parser rejects them.
            int dot = name.IndexOf('.');
            if (dot >= 0)
            {
                MethodInfo setter = Resolve(name.Substring(0, dot), ns)?.GetMethod("Set" + name.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
                if (setter != null && TryConvert(value, setter.GetParameters()[1].ParameterType, out object converted))
                    setter.Invoke(null, new[] { target, converted });
            }
            else if (target.GetType().GetProperty(name) is PropertyInfo property && property.CanWrite && TryConvert(value, property.PropertyType, out object converted))
                property.SetValue(target, converted);
        }

        static bool TryConvert(object value, Type type, out object converted)
        {
            converted = value;
            if (!(value is string text)) return true;
            type = Nullable.GetUnderlyingType(type) ?? type;
            // Apart from {x:Null}, markup extensions such as {StaticResource} are not evaluated
            // and the member stays unset. Text such as a colour name is not turned into a brush
            // either.
            if (text == "{x:Null}") converted = null;
            else if (text.StartsWith("{", StringComparison.Ordinal)) return false;
            else if (type == typeof(double)) converted = double.Parse(text, CultureInfo.InvariantCulture);
            else if (type == typeof(bool)) converted = bool.Parse(text);
            else if (type.IsEnum) converted = Enum.Parse(type, text);
            else if (type == typeof(Uri)) converted = new Uri(text, UriKind.RelativeOrAbsolute);
            else return type == typeof(string) || type == typeof(object);
            return converted != null || !type.IsValueType;
        }

        /// <summary>A presentation-namespace name among the stand-in's System.Windows namespaces, a
        /// clr-namespace one among the loaded assemblies.</summary>
        static Type Resolve(string name, string ns)
        {
            if (ns == null || !ns.StartsWith(ClrPrefix, StringComparison.Ordinal))
                return PresentationNamespaces.Select(n => typeof(XamlLoader).Assembly.GetType(n + "." + name)).FirstOrDefault(t => t != null);
            string qualified = ns.Substring(ClrPrefix.Length).Split(';')[0] + "." + name;
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(qualified)).FirstOrDefault(t => t != null);
        }
    }
}
