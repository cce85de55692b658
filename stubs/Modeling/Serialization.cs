// Stand-in for the modelling SDK's XML serialization: serializer bases, directory and behaviors, context, result and messages, monikers resolved after load, and utilities; written from the callers in this code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling
{
	public partial class RootElementSettings
	{
		public Version Version { get; set; }
	}

	public interface ISchemaResolver { IList<string> ResolveSchema(string targetNamespace); }

	public enum SerializationMessageKind { Error, Warning }

	public sealed class SerializationMessage
	{
		internal SerializationMessage(SerializationMessageKind kind, string message, string location, int line, int column)
		{
			Kind = kind; Message = message; Location = location; Line = line; Column = column;
		}
		public SerializationMessageKind Kind { get; private set; }
		public string Message { get; private set; }
		public string Location { get; private set; }
		public int Line { get; private set; }
		public int Column { get; private set; }
		public override string ToString()
		{
			string where = string.IsNullOrEmpty(Location) ? "" : Line > 0 ? string.Format(CultureInfo.InvariantCulture, "{0}({1},{2}): ", Location, Line, Column) : Location + ": ";
			return where + (Kind == SerializationMessageKind.Error ? "error: " : "warning: ") + Message;
		}
	}

	/// <summary>The messages of a load or save; it has failed once an error is among them.</summary>
	public class SerializationResult : IEnumerable<SerializationMessage>
	{
		private readonly List<SerializationMessage> messages = new List<SerializationMessage>();
		public bool Failed { get; private set; }
		internal void Add(SerializationMessage message) { messages.Add(message); Failed |= message.Kind == SerializationMessageKind.Error; }
		public IEnumerator<SerializationMessage> GetEnumerator() { return messages.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class SerializationContext
	{
		public SerializationContext(DomainXmlSerializerDirectory directory, string location, SerializationResult result) { Directory = directory; Location = location; Result = result; }
		public DomainXmlSerializerDirectory Directory { get; private set; }
		public SerializationResult Result { get; private set; }
		public string Location { get; private set; }
		public bool WriteOptionalPropertiesWithDefaultValue { get; set; }
	}

	public sealed class DomainXmlSerializerDirectoryEntry
	{
		public DomainXmlSerializerDirectoryEntry(Guid domainClassId, Type serializerType) { DomainClassId = domainClassId; SerializerType = serializerType; }
		public Guid DomainClassId { get; private set; }
		public Type SerializerType { get; private set; }
	}

	/// <summary>A domain model's list of serializers, one per class it serializes.</summary>
	public abstract class DomainXmlSerializationBehavior
	{
		public abstract ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers { get; }
	}

	public class DomainXmlSerializerDirectory
	{
		private readonly Dictionary<Guid, DomainClassXmlSerializer> serializers = new Dictionary<Guid, DomainClassXmlSerializer>();

		/// <summary>Makes one serializer of each entry's type; a later behavior replaces an earlier one's entry for the same class.</summary>
		public void AddBehavior(DomainXmlSerializationBehavior behavior)
		{
			foreach (DomainXmlSerializerDirectoryEntry entry in behavior.AllSerializers)
				serializers[entry.DomainClassId] = (DomainClassXmlSerializer)Activator.CreateInstance(entry.SerializerType);
		}

		/// <summary>The serializer registered for exactly this class, or null.</summary>
		public DomainClassXmlSerializer GetSerializer(Guid domainClassId) { DomainClassXmlSerializer s; serializers.TryGetValue(domainClassId, out s); return s; }
		internal IEnumerable<DomainClassXmlSerializer> Serializers { get { return serializers.Values; } }
	}

	/// <summary>Base of the serializers the parts write; the parts' serializers do the reading and writing.</summary>
	public abstract class DomainClassXmlSerializer
	{
		public abstract string XmlTagName { get; }
		public abstract string MonikerTagName { get; }
		public abstract string MonikerAttributeName { get; }
		public virtual bool SerializesId { get { return false; } }

		public virtual void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver) { Read(serializationContext, element, reader); }
		public virtual void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer) { Write(serializationContext, element, writer, new RootElementSettings()); }
		public virtual void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader) { SerializationUtilities.Skip(reader); }
		public void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer) { Write(serializationContext, element, writer, null); }
		public virtual void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings) { }

		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader) { }
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader) { }
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer) { }
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer) { }

		/// <summary>Creates the element when the reader is on this serializer's tag.</summary>
		public virtual ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return !serializationContext.Result.Failed && reader.NodeType == XmlNodeType.Element && reader.LocalName == XmlTagName ? CreateInstance(serializationContext, reader, partition) : null;
		}
		protected virtual ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return null; }

		/// <summary>Makes a moniker when the reader is on this serializer's moniker tag.</summary>
		public virtual Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			return !serializationContext.Result.Failed && reader.NodeType == XmlNodeType.Element && reader.LocalName == MonikerTagName ? CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition) : null;
		}
		protected virtual Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) { return null; }
		public virtual void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) { }

		public virtual string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element) { return string.Empty; }
		public virtual string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element) { return string.Empty; }
	}

	/// <summary>It adds no Read/Write-properties or -elements members: relationship serializers declare their own.</summary>
	public abstract class DomainRelationshipXmlSerializer : DomainClassXmlSerializer
	{
		public virtual bool UsesFullForm { get { return false; } }
		public virtual ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return TryCreateInstance(serializationContext, reader, partition) as ElementLink; }
		public virtual Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store) { return null; }
		public virtual string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement) { return null; }
	}

	/// <summary>A moniker's text and the class of the element it names.</summary>
	public sealed class MonikerKey
	{
		public MonikerKey(string key, Guid relationshipDomainClassId, Guid elementDomainClassId, Store store) { Key = key; ElementDomainClassId = elementDomainClassId; }
		public string Key { get; private set; }
		public Guid ElementDomainClassId { get; private set; }
	}

	/// <summary>A reference read from a file; DomainRoleInfo.SetRolePlayerMoniker leaves it on a link until the serializing transaction commits.</summary>
	public sealed class Moniker
	{
		public Moniker(MonikerKey key, Store store) { MonikerKey = key; }
		public MonikerKey MonikerKey { get; private set; }
		public string MonikerName { get { return MonikerKey.Key; } }
		public string Location { get; set; }
		public int Line { get; set; }
		public int Column { get; set; }
		public override string ToString() { return MonikerName; }
	}

	public interface IMonikerResolver { ModelElement Resolve(Moniker moniker); }

	public class AmbiguousMonikerException : Exception
	{
		public AmbiguousMonikerException(string moniker, ModelElement element) : base(moniker) { Moniker = moniker; Element = element; }
		public string Moniker { get; private set; }
		public ModelElement Element { get; private set; }
	}

	/// <summary>
	/// Keeps the elements of the store by their qualified names (which the derived resolver gives through its serializers); a reference
	/// names the class of its element too, so elements of one name stay apart where neither's class is the other's or derives from it.
	/// The store asks the resolver registered for a domain model to resolve the monikers left on links when a serializing
	/// transaction commits: the role player is set, or the moniker is reported unresolved and the link deleted.
	/// </summary>
	public partial class SimpleMonikerResolver : IMonikerResolver, IDisposable
	{
		private readonly Dictionary<string, List<ModelElement>> elements = new Dictionary<string, List<ModelElement>>();

		public SimpleMonikerResolver(Store store) { Store = store; }
		public Store Store { get; private set; }
		public SerializationContext SerializationContext { get; set; }

		public static bool IsFullyQualified(string moniker) { return moniker != null && moniker.StartsWith("/", StringComparison.Ordinal); }

		protected virtual bool CanBeMonikerized(DomainClassInfo domainClassInfo) { return false; }
		protected virtual string CalculateQualifiedName(ModelElement element) { return string.Empty; }
		protected virtual void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
				SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Error, "Unresolved moniker '" + moniker.MonikerName + "'.", moniker.Line, moniker.Column);
		}

		/// <summary>Adds the element under its qualified name; throws when a reference to it could name another element of that name too.</summary>
		public void ProcessAddedElement(ModelElement element) { Add(element, true); }

		private void Add(ModelElement element, bool checkClash)
		{
			if (element.IsDeleted || !CanBeMonikerized(element.GetDomainClass())) return;
			string name = CalculateQualifiedName(element);
			if (string.IsNullOrEmpty(name)) return;
			List<ModelElement> named;
			if (!elements.TryGetValue(name, out named)) elements[name] = named = new List<ModelElement>();
			DomainClassInfo type = element.GetDomainClass();
			ModelElement other = named.FirstOrDefault(e => e != element && (e.GetDomainClass().IsDerivedFrom(type.Id) || type.IsDerivedFrom(e.GetDomainClass().Id)));
			if (checkClash && other != null) throw new AmbiguousMonikerException(name, other);
			if (!named.Contains(element)) named.Add(element);
		}

		/// <summary>The first element of the moniker's name whose class is the key's class or derives from it.</summary>
		public ModelElement Resolve(Moniker moniker)
		{
			List<ModelElement> named;
			return elements.TryGetValue(moniker.MonikerName, out named) ? named.FirstOrDefault(e => e.GetDomainClass().IsDerivedFrom(moniker.MonikerKey.ElementDomainClassId)) : null;
		}

		/// <summary>
		/// Resolves every moniker left on the store's links by the resolver of the named class's domain model;
		/// a link left without a role player (its reference was missing or unresolved) is deleted.
		/// </summary>
		internal static void ResolveMonikers(Store store)
		{
			List<ElementLink> links = store.ElementDirectory.AllElements.OfType<ElementLink>().Where(l => l.monikers.Any(m => m != null) || l.players.Contains(null)).ToList();
			HashSet<SimpleMonikerResolver> filled = new HashSet<SimpleMonikerResolver>();
			foreach (ElementLink link in links)
				for (int i = 0; i < 2 && !link.IsDeleted; i++)
				{
					Moniker moniker = link.monikers[i];
					SimpleMonikerResolver resolver = moniker == null ? null : store.FindMonikerResolver(store.DomainDataDirectory.GetDomainClass(moniker.MonikerKey.ElementDomainClassId).DomainModel.Id) as SimpleMonikerResolver;
					if (resolver == null) continue;
					if (filled.Add(resolver)) resolver.Fill();
					link.monikers[i] = null;
					ModelElement player = resolver.Resolve(moniker);
					if (player != null) link.SetPlayer(i, player);
					else resolver.OnUnresolvedMoniker(resolver.SerializationContext == null ? null : resolver.SerializationContext.Result, moniker);
				}
			foreach (ElementLink link in links.Where(l => !l.IsDeleted && l.players.Contains(null) && !l.monikers.Any(m => m != null))) link.Delete();
		}

		private void Fill()
		{
			elements.Clear();
			// A clash is not checked here: a reference takes the first element of its name and class, and the parts' validation reports the clash.
			foreach (ModelElement element in Store.ElementDirectory.AllElements.ToList()) Add(element, false);
		}

		public void Dispose() { elements.Clear(); IsDisposed = true; }
	}

	public static class SerializationUtilities
	{
		/// <summary>Moves past the current element (or end tag) onto the next start or end tag; whitespace, comments and text are passed over.</summary>
		public static void Skip(XmlReader reader)
		{
			reader.Skip();
			ToTag(reader);
		}

		/// <summary>Moves from an element's start tag onto its first child element, or onto its end tag when it has none (past it when it is empty).</summary>
		public static void SkipToFirstChild(XmlReader reader)
		{
			if (reader.IsEmptyElement) { Skip(reader); return; }
			reader.Read();
			ToTag(reader);
		}

		private static void ToTag(XmlReader reader)
		{
			while (!reader.EOF && reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) reader.Read();
		}

		public static string UnescapeXmlString(string value)
		{
			return value == null ? null : value.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
		}

		/// <summary>Parses a string, an enum member by name, a bool, a number or a nullable of one of these.</summary>
		public static bool TryGetValue<T>(string value, out T result)
		{
			result = default(T);
			Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
			try
			{
				if (type.IsEnum)
				{
					if (!Enum.IsDefined(type, value)) return false;
					result = (T)Enum.Parse(type, value);
				}
				else if (value.Length > 0 || type == typeof(string)) result = (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
				else return type != typeof(T);
				return true;
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException) { return false; }
		}

		/// <summary>The invariant text of a value; bools as "true"/"false".</summary>
		public static string GetString<T>(SerializationContext serializationContext, T value)
		{
			return value is bool ? ((bool)(object)value ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static string GetElementName(ModelElement element)
		{
			DomainPropertyInfo name = element.GetDomainClass().NameDomainProperty;
			return name != null ? (string)name.GetValue(element) : element.Id.ToString();
		}

		public static void AddMessage(SerializationResult serializationResult, string location, SerializationMessageKind kind, string message, int line, int column, params KeyValuePair<string, object>[] properties)
		{
			serializationResult.Add(new SerializationMessage(kind, message, location, line, column));
		}

		public static void AddMessage(SerializationContext serializationContext, SerializationMessageKind kind, string message, IXmlLineInfo lineInfo, params KeyValuePair<string, object>[] properties)
		{
			bool known = lineInfo != null && lineInfo.HasLineInfo();
			AddMessage(serializationContext.Result, serializationContext.Location, kind, message, known ? lineInfo.LineNumber : 0, known ? lineInfo.LinePosition : 0);
		}

		public static void AddMessage(SerializationContext serializationContext, SerializationMessageKind kind, Exception exception, params KeyValuePair<string, object>[] properties)
		{
			XmlException x = exception as XmlException;
			AddMessage(serializationContext.Result, serializationContext.Location, kind, exception.Message, x != null ? x.LineNumber : 0, x != null ? x.LinePosition : 0);
		}

		/// <summary>A validation error or warning as a message of the result, with its code in front.</summary>
		public static void AddValidationMessage(SerializationResult serializationResult, Validation.ValidationMessage validationMessage)
		{
			SerializationMessageKind kind = validationMessage.Type == Validation.ViolationType.Error ? SerializationMessageKind.Error : SerializationMessageKind.Warning;
			AddMessage(serializationResult, null, kind, validationMessage.Code + ": " + validationMessage.Description, 0, 0);
		}
	}
}
