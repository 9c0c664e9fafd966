// Stand-in for Microsoft.Web.Administration over one applicationHost.config file, for this
// project on Linux/Mono, where IIS and its managed API do not exist.
// This file: the generic configuration model (elements, attributes, child elements, sections,
// collections with IIS's inheritance of <add>/<remove>/<clear> across levels, section groups).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public class ConfigurationElement
    {
        internal readonly Node N;

        internal ConfigurationElement(Node node) { N = node; }

        public object this[string attributeName]
        {
            get { return GetAttributeValue(attributeName); }
            set { SetAttributeValue(attributeName, value); }
        }

        public ConfigurationAttributeCollection Attributes { get { return new ConfigurationAttributeCollection(this); } }

        public ConfigurationChildElementCollection ChildElements { get { return new ConfigurationChildElementCollection(this); } }

        public string ElementTagName { get { return N.Name; } }

        /// <summary>True when the element is written at the level it was opened from (not inherited).</summary>
        public bool IsLocallyStored { get { return N.Local && N.Get(false) != null; } }

        public virtual ConfigurationElementSchema Schema { get { return new ConfigurationElementSchema(N.Name); } }

        public ConfigurationAttribute GetAttribute(string attributeName) { return new ConfigurationAttribute(this, attributeName); }

        /// <summary>Typed value (bool, int, long, TimeSpan, enums as Int32, else string); absent: inherited or schema default.</summary>
        public object GetAttributeValue(string attributeName) { return Microsoft.Web.Administration.Schema.Read(N, attributeName); }

        public void SetAttributeValue(string attributeName, object value) { Microsoft.Web.Administration.Schema.Write(N, attributeName, value); }

        public ConfigurationElement GetChildElement(string elementName) { return new ConfigurationElement(N.Child(elementName)); }

        /// <summary>The element's default collection: its item children (empty when it has none).</summary>
        public ConfigurationElementCollection GetCollection() { return new ConfigurationElementCollection(N); }

        public ConfigurationElementCollection GetCollection(string collectionName) { return new ConfigurationElementCollection(N.Child(collectionName)); }

        // Helpers for the typed object model.
        internal string Str(string name) { return (string)GetAttributeValue(name); }
        internal bool Bool(string name) { return (bool)GetAttributeValue(name); }
        internal long Long(string name) { return (long)GetAttributeValue(name); }
        internal int Int(string name) { return Convert.ToInt32(GetAttributeValue(name)); }
        internal TimeSpan Span(string name) { return (TimeSpan)GetAttributeValue(name); }
    }

    /// <summary>
    /// Has no OverrideMode or OverrideModeEffective in this stub, unlike the library's section,
    /// which exposes both.
    /// </summary>
    public sealed class ConfigurationSection : ConfigurationElement
    {
        internal ConfigurationSection(Node node, string sectionPath) : base(node) { SectionPath = sectionPath; }

        public string SectionPath { get; private set; }

        public override ConfigurationElementSchema Schema { get { return new ConfigurationElementSchema(SectionPath); } }
    }

    /// <summary>
    /// Holds only a name in this stub, while the library's element schema also describes the
    /// element's attributes, child elements and collection.
    /// </summary>
    public sealed class ConfigurationElementSchema
    {
        internal ConfigurationElementSchema(string name) { Name = name; }

        public string Name { get; private set; }
    }

    public sealed class ConfigurationAttribute
    {
        private readonly ConfigurationElement _owner;

        internal ConfigurationAttribute(ConfigurationElement owner, string name)
        {
            _owner = owner;
            Name = name;
        }

        public string Name { get; private set; }

        public object Value
        {
            get { return _owner.GetAttributeValue(Name); }
            set { _owner.SetAttributeValue(Name, value); }
        }

        /// <summary>True when no level sets the attribute, so its value is the schema default.</summary>
        public bool IsInheritedFromDefaultValue { get { return _owner.N.Raw(Name) == null; } }

        /// <summary>Removes the attribute from this level (the inherited or default value shows again).</summary>
        public void Delete()
        {
            XElement x = _owner.N.Get(false);
            if (x == null || x.Attribute(Name) == null) return;
            // Get(true) first makes an inherited collection item local, and marks the file changed.
            _owner.N.Get(true).Attribute(Name).Remove();
        }
    }

    public sealed class ConfigurationAttributeCollection : IEnumerable<ConfigurationAttribute>
    {
        private readonly ConfigurationElement _owner;

        internal ConfigurationAttributeCollection(ConfigurationElement owner) { _owner = owner; }

        /// <summary>
        /// Any non-null name gives an attribute object in this stub, even one that is neither in
        /// the schema nor in the file, whereas the library gives null for an attribute it does not
        /// know.
        /// </summary>
        public ConfigurationAttribute this[string name] { get { return name == null ? null : new ConfigurationAttribute(_owner, name); } }

        public ConfigurationAttribute this[int index] { get { return Names().ElementAt(index); } }

        public int Count { get { return Names().Count(); } }

        private IEnumerable<ConfigurationAttribute> Names()
        {
            XElement x = _owner.N.Get(false);
            IEnumerable<string> here = x == null ? Enumerable.Empty<string>() : x.Attributes().Select(a => a.Name.LocalName);
            return Schema.AttributeNames(_owner.N.SchemaPath).Union(here).Select(n => new ConfigurationAttribute(_owner, n));
        }

        public IEnumerator<ConfigurationAttribute> GetEnumerator() { return Names().GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public sealed class ConfigurationChildElementCollection : IEnumerable<ConfigurationElement>
    {
        private readonly ConfigurationElement _owner;

        internal ConfigurationChildElementCollection(ConfigurationElement owner) { _owner = owner; }

        /// <summary>The named child element; made in the file only when something is written to it.</summary>
        public ConfigurationElement this[string elementName]
        {
            get { return elementName == null ? null : _owner.GetChildElement(elementName); }
        }

        public int Count { get { return Children().Count(); } }

        private IEnumerable<ConfigurationElement> Children()
        {
            XElement x = _owner.N.Get(false);
            if (x == null) return Enumerable.Empty<ConfigurationElement>();
            CollSpec items = Schema.Collection(_owner.N.SchemaPath);
            return x.Elements().Select(e => e.Name.LocalName)
                .Where(t => !items.IsItem(t) && t != "clear" && t != "remove").Distinct()
                .Select(t => _owner.GetChildElement(t)).ToList();
        }

        public IEnumerator<ConfigurationElement> GetEnumerator() { return Children().GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// The items of one element across levels, as IIS merges them: from the farthest level to the
    /// nearest, &lt;clear/&gt; empties the list, &lt;remove key.../&gt; drops an item, and items
    /// are appended (or put first, for collections with mergeAppend="false"). Changes are written
    /// to the nearest level, with &lt;remove&gt; or &lt;clear/&gt; for inherited items.
    /// </summary>
    public abstract class ConfigurationElementCollectionBase<T> : ConfigurationElement, IEnumerable<T> where T : ConfigurationElement
    {
        private sealed class Entry
        {
            internal XElement X;
            internal ConfigFile File;
            internal bool Local;
        }

        internal readonly CollSpec Spec;
        private readonly bool _inherit;
        private readonly Dictionary<XElement, T> _wrappers = new Dictionary<XElement, T>();

        internal ConfigurationElementCollectionBase(Node owner, bool inherit) : base(owner)
        {
            Spec = Microsoft.Web.Administration.Schema.Collection(owner.SchemaPath);
            _inherit = inherit;
        }

        /// <summary>Makes the typed object for an item (and links it to the elements it inherits from).</summary>
        internal abstract T Wrap(Node item);

        /// <summary>Called before an item leaves the collection.</summary>
        internal virtual void OnRemoving(T item) { }

        /// <summary>
        /// All three are fixed at true in this stub, whatever the collection; the library derives
        /// them from whether the collection's schema defines add, clear and remove elements.
        /// </summary>
        public bool AllowsAdd { get { return true; } }
        public bool AllowsClear { get { return true; } }
        public bool AllowsRemove { get { return true; } }

        public int Count { get { return Entries().Count; } }

        public T this[int index] { get { return Get(Entries()[index]); } }

        public int IndexOf(T element)
        {
            List<Entry> list = Entries();
            XElement x = element == null ? null : element.N.Fixed;
            return list.FindIndex(e => e.X == x);
        }

        public T CreateElement() { return CreateElement(Spec.AddNames[0]); }

        public T CreateElement(string elementTagName)
        {
            string tag = string.IsNullOrEmpty(elementTagName) ? Spec.AddNames[0] : elementTagName;
            var x = new XElement(tag);
            T item = Wrap(Node.Item(x, N.File, Microsoft.Web.Administration.Schema.ChildPath(N.SchemaPath, tag), true));
            _wrappers[x] = item;
            return item;
        }

        public T Add(T element)
        {
            List<Entry> list = Entries();
            XElement x = Detached(element, list);
            XElement target = N.Get(true);
            Entry lastLocal = list.LastOrDefault(e => e.Local);
            if (lastLocal != null) lastLocal.X.AddAfterSelf(x);
            else
            {
                XElement lastMark = target.Elements().LastOrDefault(e => IsMark(e.Name.LocalName));
                if (lastMark != null) lastMark.AddAfterSelf(x);
                else target.AddFirst(x);
            }
            Adopt(element);
            return element;
        }

        public T AddAt(int index, T element)
        {
            List<Entry> list = Entries();
            if (index < 0 || index > list.Count) throw new ArgumentOutOfRangeException("index");
            XElement x = Detached(element, list);
            List<Entry> locals = list.Where(e => e.Local).ToList();
            int inherited = list.Count - locals.Count;
            int pos = Spec.Prepend ? index : index - inherited;
            if (inherited > 0 && (pos < 0 || pos > locals.Count))
            {
                // The place is among inherited items: rewrite the whole list at this level.
                Materialize(list);
                list = Entries();
                locals = list;
                pos = index;
            }
            if (pos < locals.Count) locals[pos].X.AddBeforeSelf(x);
            else if (locals.Count > 0) locals[locals.Count - 1].X.AddAfterSelf(x);
            else
            {
                XElement target = N.Get(true);
                XElement lastMark = target.Elements().LastOrDefault(e => IsMark(e.Name.LocalName));
                if (lastMark != null) lastMark.AddAfterSelf(x);
                else target.AddFirst(x);
            }
            Adopt(element);
            return element;
        }

        public void Remove(T element)
        {
            int i = IndexOf(element);
            if (i < 0) throw new ArgumentException("The element is not in this collection.", "element");
            RemoveAt(i);
        }

        public void RemoveAt(int index)
        {
            List<Entry> list = Entries();
            Entry e = list[index];
            OnRemoving(Get(e));
            if (e.Local)
            {
                e.X.Remove();
                N.Get(true);
                return;
            }
            if (Spec.Keys != null)
            {
                AddRemoveMark(e.X);
                return;
            }
            Materialize(list);
            Entries()[index].X.Remove();
        }

        /// <summary>Writes &lt;remove&gt; with the key of the inherited item x at this level, after its other marks.</summary>
        private XElement AddRemoveMark(XElement x)
        {
            var rm = new XElement("remove");
            foreach (string k in Spec.Keys)
            {
                XAttribute a = x.Attribute(k);
                if (a != null) rm.SetAttributeValue(k, a.Value);
            }
            XElement target = N.Get(true);
            XElement lastMark = target.Elements().LastOrDefault(m => IsMark(m.Name.LocalName));
            if (lastMark != null) lastMark.AddAfterSelf(rm);
            else target.AddFirst(rm);
            return rm;
        }

        /// <summary>
        /// Makes an inherited item local before it is first changed, as IIS keeps a level's changes
        /// in that level's file: &lt;remove&gt; of its key and a copy after it, or for a list
        /// without keys &lt;clear/&gt; and the whole list. The level above stays as it was.
        /// </summary>
        private void MakeLocal(Node item)
        {
            List<Entry> list = Entries();
            int index = list.FindIndex(e => e.X == item.Fixed);
            if (index < 0) return;
            XElement copy;
            if (Spec.Keys == null)
            {
                Materialize(list);
                copy = Entries()[index].X;
            }
            else
            {
                copy = new XElement(item.Fixed);
                AddRemoveMark(item.Fixed).AddAfterSelf(copy);
            }
            T wrapper = _wrappers[item.Fixed];
            item.Fixed = copy;
            Adopt(wrapper);
        }

        /// <summary>Removes this level's items; inherited ones are shut out with &lt;clear/&gt;.</summary>
        public void Clear()
        {
            bool inheritedAny = Entries(false).Count > 0;
            XElement target = N.Get(true);
            foreach (XElement c in target.Elements().Where(c => IsMark(c.Name.LocalName) || Spec.IsItem(c.Name.LocalName)).ToList())
                c.Remove();
            if (inheritedAny) target.AddFirst(new XElement("clear"));
        }

        public IEnumerator<T> GetEnumerator() { return Entries().Select(Get).ToList().GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        private static bool IsMark(string tag) { return tag == "clear" || tag == "remove"; }

        private T Get(Entry e)
        {
            T item;
            if (!_wrappers.TryGetValue(e.X, out item))
            {
                Node n = Node.Item(e.X, e.File, Microsoft.Web.Administration.Schema.ChildPath(N.SchemaPath, e.X.Name.LocalName), e.Local);
                if (!e.Local && N.Local) n.MakeLocal = MakeLocal;
                item = Wrap(n);
                _wrappers[e.X] = item;
            }
            return item;
        }

        private XElement Detached(T element, List<Entry> list)
        {
            if (element == null) throw new ArgumentNullException("element");
            XElement x = element.N.Fixed;
            if (x == null || x.Parent != null)
                throw new InvalidOperationException("Only an element made with CreateElement and not yet added can be added.");
            if (Spec.Keys != null)
            {
                string key = Key(x);
                // A duplicate key throws InvalidOperationException in this stub, while the library
                // throws a COMException with a message of this kind.
                if (list.Any(e => Key(e.X) == key))
                    throw new InvalidOperationException("Cannot add duplicate collection entry of type '" + x.Name.LocalName
                        + "' with unique key attribute(s) '" + string.Join(", ", Spec.Keys) + "' set to '" + key.Replace("\u0001", "', '") + "'");
            }
            return x;
        }

        private void Adopt(T element)
        {
            element.N.File = N.File;
            element.N.Local = true;
            _wrappers[element.N.Fixed] = element;
            N.Get(true);
        }

        /// <summary>Writes &lt;clear/&gt; and a copy of every inherited item at this level.</summary>
        private void Materialize(List<Entry> list)
        {
            XElement target = N.Get(true);
            foreach (XElement c in target.Elements().Where(c => IsMark(c.Name.LocalName) || Spec.IsItem(c.Name.LocalName)).ToList())
                c.Remove();
            var items = new List<XElement> { new XElement("clear") };
            foreach (Entry e in list)
                items.Add(e.Local ? e.X : new XElement(e.X));
            target.AddFirst(items.ToArray());
        }

        /// <summary>Unique key of an item: its key attributes' typed values (defaults when absent).</summary>
        private string Key(XElement x)
        {
            string itemPath = Microsoft.Web.Administration.Schema.ChildPath(N.SchemaPath, x.Name.LocalName == "remove" ? Spec.AddNames[0] : x.Name.LocalName);
            return string.Join("\u0001", Spec.Keys.Select(k =>
            {
                AttrSpec spec = Microsoft.Web.Administration.Schema.Find(itemPath, k);
                XAttribute a = x.Attribute(k);
                string raw = a != null ? a.Value : spec != null ? spec.Default : null;
                object v = spec != null ? Microsoft.Web.Administration.Schema.Parse(spec, raw) : raw;
                return (Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) ?? "").ToLowerInvariant();
            }));
        }

        private List<Entry> Entries() { return Entries(true); }

        private List<Entry> Entries(bool withOwnLevel)
        {
            var levels = new List<Node>();
            if (_inherit) levels.AddRange(N.Inherited.Reverse());
            if (withOwnLevel) levels.Add(N);
            var list = new List<Entry>();
            foreach (Node level in levels)
            {
                XElement x = level.Get(false);
                if (x == null) continue;
                bool local = level == N && N.Local;
                var pending = new List<Entry>();
                foreach (XElement c in x.Elements())
                {
                    string tag = c.Name.LocalName;
                    if (tag == "clear")
                    {
                        list.Clear();
                        pending.Clear();
                    }
                    else if (tag == "remove")
                    {
                        if (Spec.Keys == null) continue;
                        string key = Key(c);
                        list.RemoveAll(e => Key(e.X) == key);
                        pending.RemoveAll(e => Key(e.X) == key);
                    }
                    else if (Spec.IsItem(tag))
                        pending.Add(new Entry { X = c, File = level.File, Local = local });
                }
                if (Spec.Prepend) list.InsertRange(0, pending);
                else list.AddRange(pending);
            }
            return list;
        }
    }

    public sealed class ConfigurationElementCollection : ConfigurationElementCollectionBase<ConfigurationElement>
    {
        internal ConfigurationElementCollection(Node owner) : base(owner, true) { }

        internal override ConfigurationElement Wrap(Node item) { return new ConfigurationElement(item); }
    }

    /// <summary>
    /// Carries only a name and its nested groups in this stub; the library's section group also
    /// lists its section declarations and has a Type.
    /// </summary>
    public sealed class SectionGroup
    {
        private readonly XElement _decl;

        internal SectionGroup(string name, XElement declaration)
        {
            Name = name;
            _decl = declaration;
        }

        public string Name { get; private set; }

        public SectionGroupCollection SectionGroups
        {
            get
            {
                return new SectionGroupCollection(_decl.Elements("sectionGroup")
                    .Select(e => new SectionGroup((string)e.Attribute("name") ?? "", e)).ToList());
            }
        }
    }

    public sealed class SectionGroupCollection : IEnumerable<SectionGroup>
    {
        private readonly List<SectionGroup> _groups;

        internal SectionGroupCollection(List<SectionGroup> groups) { _groups = groups; }

        public int Count { get { return _groups.Count; } }

        public SectionGroup this[int index] { get { return _groups[index]; } }

        public SectionGroup this[string name]
        {
            get { return _groups.FirstOrDefault(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public IEnumerator<SectionGroup> GetEnumerator() { return _groups.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
