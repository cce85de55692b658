// Stand-in for the modelling SDK's XML serialization bases, context, directory, monikers and utilities: for now only the members PersistentRelationSerializer calls, as plain members; written from the callers in this code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling
{
	public class RootElementSettings { }

	public class SerializationResult
	{
		public bool Failed { get; set; }
		public IList<string> Messages { get; } = new List<string>();
	}

	public class SerializationContext
	{
		public SerializationContext(DomainXmlSerializerDirectory directory, string location, SerializationResult result) { Directory = directory; Location = location; Result = result; }
		public DomainXmlSerializerDirectory Directory { get; private set; }
		public SerializationResult Result { get; private set; }
		public string Location { get; private set; }
		public bool WriteOptionalPropertiesWithDefaultValue { get; set; }
	}

	public class DomainXmlSerializerDirectory
	{
		private readonly Dictionary<Guid, DomainClassXmlSerializer> serializers = new Dictionary<Guid, DomainClassXmlSerializer>();
		public void AddSerializer(Guid domainClassId, DomainClassXmlSerializer serializer) { serializers[domainClassId] = serializer; }
		public DomainClassXmlSerializer GetSerializer(Guid domainClassId) { DomainClassXmlSerializer s; serializers.TryGetValue(domainClassId, out s); return s; }
	}

	public abstract class DomainClassXmlSerializer
	{
		public virtual string XmlTagName { get { return null; } }
		public virtual string MonikerTagName { get { return null; } }
		public virtual string MonikerAttributeName { get { return null; } }
		public virtual bool SerializesId { get { return false; } }
		public virtual void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader) { }
		public virtual void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings) { }
		public virtual ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return null; }
		protected virtual ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return null; }
		public virtual Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) { return null; }
		protected virtual Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) { return null; }
		public virtual void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) { }
		public virtual string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element) { return null; }
		public virtual string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element) { return string.Empty; }
	}

	public abstract class DomainRelationshipXmlSerializer : DomainClassXmlSerializer
	{
		public virtual bool UsesFullForm { get { return false; } }
		public virtual ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return null; }
		public virtual Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store) { return null; }
		public virtual string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement) { return null; }
	}

	public sealed class MonikerKey
	{
		public MonikerKey(string key, Guid relationshipDomainClassId, Guid elementDomainClassId, Store store) { Key = key; RelationshipDomainClassId = relationshipDomainClassId; ElementDomainClassId = elementDomainClassId; }
		public string Key { get; private set; }
		public Guid RelationshipDomainClassId { get; private set; }
		public Guid ElementDomainClassId { get; private set; }
	}

	public sealed class Moniker
	{
		public Moniker(MonikerKey key, Store store) { MonikerKey = key; }
		public MonikerKey MonikerKey { get; private set; }
		public string Location { get; set; }
		public int Line { get; set; }
		public int Column { get; set; }
		public override string ToString() { return MonikerKey.Key; }
	}

	public interface IMonikerResolver { }

	public class AmbiguousMonikerException : Exception
	{
		public AmbiguousMonikerException(string moniker, ModelElement element) : base(moniker) { Moniker = moniker; Element = element; }
		public string Moniker { get; private set; }
		public ModelElement Element { get; private set; }
	}

	/// <summary>Keeps one element per moniker: the element's class and its name path through its embedding parents.</summary>
	public class SimpleMonikerResolver : IMonikerResolver, IDisposable
	{
		private readonly Dictionary<string, ModelElement> monikers = new Dictionary<string, ModelElement>();
		public SimpleMonikerResolver(Store store, Guid domainModelId) { }

		public static bool IsFullyQualified(string moniker) { return moniker.StartsWith("/", StringComparison.Ordinal); }

		public void ProcessAddedElement(ModelElement element)
		{
			string name = QualifiedName(element);
			if (name == null) return;
			string key = element.GetDomainClass().Id + name;
			ModelElement other;
			if (monikers.TryGetValue(key, out other) && other != element) throw new AmbiguousMonikerException(name, other);
			monikers[key] = element;
		}

		private static string QualifiedName(ModelElement element)
		{
			DomainPropertyInfo name = element.GetDomainClass().NameDomainProperty;
			if (name == null) return null;
			ElementLink up = element.links.FirstOrDefault(l => l.Relationship.IsEmbedding && l.players[1] == element);
			return (up == null ? "" : QualifiedName(up.players[0])) + "/" + name.GetValue(element);
		}

		public void Dispose() { monikers.Clear(); }
	}

	public static class SerializationUtilities
	{
		public static void Skip(XmlReader reader) { reader.Skip(); }

		public static string UnescapeXmlString(string value)
		{
			return value == null ? null : value.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
		}

		public static bool TryGetValue<T>(string value, out T result)
		{
			result = default(T);
			try
			{
				result = typeof(T).IsEnum ? (T)Enum.Parse(typeof(T), value) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
				return true;
			}
			catch (Exception) { return false; }
		}

		public static string GetString<T>(SerializationContext serializationContext, T value)
		{
			return value is bool ? ((bool)(object)value ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static string GetElementName(ModelElement element)
		{
			DomainPropertyInfo name = element.GetDomainClass().NameDomainProperty;
			return name != null ? (string)name.GetValue(element) : element.Id.ToString();
		}
	}
}
