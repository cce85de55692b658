/*
 * Formats and records the components designer's serialization messages. Each public method picks a
 * severity and a resource key and passes its arguments to Add. Add formats the text through Text
 * and records it in the serialization context, together with the reader's line position. The two
 * moniker methods run after loading and write to a SerializationResult at the place the moniker
 * was read. SchemaValidationError passes its text through unchanged.
 */
namespace dorbevo.Modelling.Components
{
	using System;
	using System.Globalization;
	using System.Resources;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// The messages the components designer's serializers and moniker resolver report into the
	/// serialization result, with texts from the domain model's resources: warnings for what is
	/// skipped or ignored, errors for what makes the file unreadable.
	/// </summary>
	public static class ComponentsDesignerSerializationBehaviorSerializationMessages
	{
		/// <summary>The domain model's resources, which hold the message texts.</summary>
		public static ResourceManager ResourceManager
		{
			get { return ComponentsDesignerDomainModel.SingletonResourceManager; }
		}

		private static string Text(string key, params object[] args)
		{
			// A key missing from the resources becomes its own format string, so a missing
			// "NoSchema" is reported as "NoSchema" and the arguments are dropped; a resource text
			// whose braces don't match its arguments makes string.Format throw FormatException.
			return string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString(key) ?? key, args);
		}

		private static void Add(SerializationContext serializationContext, XmlReader reader, SerializationMessageKind kind, string key, params object[] args)
		{
			// The position is taken only when the reader implements IXmlLineInfo, so calls made
			// with a null reader produce a message with no line or column.
			SerializationUtilities.AddMessage(serializationContext, kind, Text(key, args), reader as IXmlLineInfo);
		}

		public static void AmbiguousMoniker(SerializationContext serializationContext, string moniker, ModelElement element1, ModelElement element2)
		{
			// Passes no reader, so the error has no position; the names of both matching elements
			// are the only way to locate them.
			Add(serializationContext, null, SerializationMessageKind.Error, "AmbiguousMoniker", moniker, SerializationUtilities.GetElementName(element1), SerializationUtilities.GetElementName(element2));
		}

		public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string schemaPath)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "AmbiguousSchema", targetNamespace, schemaPath);
		}

		/// <summary>An element that has no moniker of its own was to be written as a reference.</summary>
		public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName)
		{
			Add(serializationContext, null, SerializationMessageKind.Error, "CannotMonikerizeElement", domainClassName);
		}

		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipType)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "DanglingRelationship", relationshipType);
		}

		public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			// Unlike the calls that pass a null reader, this one reads reader.Name, so reader must
			// not be null; the format arguments are the element name, then the relationship type
			// name.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingFullFormRelationship", reader.Name, relationshipType.Name);
		}

		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingShortFormRelationship", relationshipType.Name);
		}

		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			// A null value is shown as "<null>"; the arguments are value, property name and type
			// name, in the order the resource text numbers them.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "IgnoredPropertyValue", value ?? "<null>", propertyName, propertyType.Name);
		}

		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "InvalidPropertyValue", value ?? "<null>", propertyName, propertyType.Name);
		}

		public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid newId)
		{
			// The "D" format writes the new id as 32 hex digits in hyphenated groups.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "MissingId", newId.ToString("D", CultureInfo.CurrentCulture));
		}

		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "MissingMoniker", monikerAttributeName);
		}

		/// <summary>Reported after the load, at the place the moniker was read.</summary>
		public static void MonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			// The text is formatted here rather than through Add because there is no reader after
			// loading; location, line and column come from the moniker itself.
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Warning, Text("MonikerResolvedToDuplicateLink", moniker.MonikerName), moniker.Line, moniker.Column);
		}

		public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "NoSchema", targetNamespace);
		}

		/// <summary>The schema validator's own (already localized) text.</summary>
		public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message)
		{
			// Skips Text, so no resource lookup or formatting happens, and it is recorded only as
			// a warning.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, message, reader as IXmlLineInfo);
		}

		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "UnexpectedXmlElement", reader.Name);
		}

		/// <summary>Reported after the load, at the place the moniker was read.</summary>
		public static void UnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			// Like MonikerResolvedToDuplicateLink, but recorded as an error.
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Error, Text("UnresolvedMoniker", moniker.MonikerName), moniker.Line, moniker.Column);
		}

		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion)
		{
			// The actual version comes first, so the text's {0} is what the file holds;
			// ToString(4) throws ArgumentException when either version lacks build or revision
			// numbers.
			Add(serializationContext, reader, SerializationMessageKind.Error, "VersionMismatch", actualVersion.ToString(4), expectedVersion.ToString(4));
		}
	}
}
