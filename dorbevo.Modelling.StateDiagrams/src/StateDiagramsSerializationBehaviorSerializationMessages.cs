using System;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// What the state-diagram serializers report while reading or writing a file, with the texts of
	/// the domain model's resources. A warning lets the load go on; an error fails it.
	/// </summary>
	public static class StateDiagramsSerializationBehaviorSerializationMessages
	{
		/// <summary>
		/// Adds the message of the resource key, formatted with the arguments, at the reader's line
		/// (no line when there is no reader).
		/// </summary>
		private static void Report(SerializationContext serializationContext, XmlReader reader, SerializationMessageKind kind, string resourceKey, params object[] arguments)
		{
			string text = String.Format(CultureInfo.CurrentCulture, StateDiagramsDomainModel.SingletonResourceManager.GetString(resourceKey) ?? resourceKey, arguments);
			SerializationUtilities.AddMessage(serializationContext, kind, text, reader as IXmlLineInfo);
		}

		// Reading the root element: the schema and the file's version.

		public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace)
		{
			Report(serializationContext, reader, SerializationMessageKind.Warning, "NoSchema", targetNamespace);
		}

		public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string schemaPath)
		{
			Report(serializationContext, reader, SerializationMessageKind.Warning, "AmbiguousSchema", targetNamespace, schemaPath);
		}

		/// <summary>
		/// The schema validator's text is already a sentence of its own.
		/// </summary>
		public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message)
		{
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, message, reader as IXmlLineInfo);
		}

		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion)
		{
			Report(serializationContext, reader, SerializationMessageKind.Error, "VersionMismatch", actualVersion, expectedVersion);
		}

		// Reading attributes and child elements.

		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			Report(serializationContext, reader, SerializationMessageKind.Error, "InvalidPropertyValue", value, propertyName, propertyType.Name);
		}

		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			Report(serializationContext, reader, SerializationMessageKind.Warning, "IgnoredPropertyValue", value, propertyName, propertyType.Name);
		}

		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			Report(serializationContext, reader, SerializationMessageKind.Warning, "UnexpectedXmlElement", reader.Name);
		}

		public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid newId)
		{
			Report(serializationContext, reader, SerializationMessageKind.Warning, "MissingId", newId.ToString("D", CultureInfo.CurrentCulture));
		}

		// Reading relationships and references.

		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			Report(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingShortFormRelationship", relationshipType.Name);
		}

		public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			Report(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingFullFormRelationship", reader.Name, relationshipType.Name);
		}

		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			Report(serializationContext, reader, SerializationMessageKind.Error, "MissingMoniker", monikerAttributeName);
		}

		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipType)
		{
			Report(serializationContext, reader, SerializationMessageKind.Error, "DanglingRelationship", relationshipType);
		}

		// Writing.

		public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName)
		{
			Report(serializationContext, null, SerializationMessageKind.Error, "CannotMonikerizeElement", domainClassName);
		}
	}
}
