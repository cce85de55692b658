/*
 * Builds and records the messages the use case serializers report while reading or writing. Each
 * public method chooses a severity and a resource key and hands its arguments to Add, which looks
 * up the format text, fills in the arguments and attaches the reader's line position when there is
 * one. The argument order each method passes decides what {0}, {1} and {2} mean in the resource
 * texts.
 */
using System;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// The messages the use case serializers add to the serialization result while they read or
	/// write a model or diagram file. Texts come from the domain model's resources; an error makes
	/// the load fail, a warning only reports.
	/// </summary>
	public static class UseCasesSerializationBehaviorSerializationMessages
	{
		private static void Add(SerializationContext serializationContext, XmlReader reader, SerializationMessageKind kind, string resourceKey, params object[] arguments)
		{
			// A key with no resource text is used as the format itself, so the message is still
			// recorded; for example, a missing "NoSchema" text gives just "NoSchema", with the
			// namespace dropped because there is no placeholder for it.
			string format = UseCasesDomainModel.SingletonResourceManager.GetString(resourceKey) ?? resourceKey;
			// The line position is left out when the reader is null or does not track lines; the
			// text is formatted in the current culture because it is shown to the user.
			SerializationUtilities.AddMessage(serializationContext, kind, String.Format(CultureInfo.CurrentCulture, format, arguments), reader as IXmlLineInfo);
		}

		public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "NoSchema", targetNamespace);
		}

		public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string schemaPath)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "AmbiguousSchema", targetNamespace, schemaPath);
		}

		/// <summary>
		/// The schema validator's own text.
		/// </summary>
		public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message)
		{
			// Skips Add, so the validator's text is not looked up or formatted, and braces in it
			// cannot break String.Format.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, message, reader as IXmlLineInfo);
		}

		/// <summary>
		/// UseCaseModelSerializer passes the code's version first and the file's second.
		/// </summary>
		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion)
		{
			// The format receives the file's version as {0} and the code's version as {1}, the
			// reverse of the parameter order.
			Add(serializationContext, reader, SerializationMessageKind.Error, "VersionMismatch", actualVersion, expectedVersion);
		}

		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			// {0} is the raw value, {1} the property name, {2} the short name of the type.
			Add(serializationContext, reader, SerializationMessageKind.Error, "InvalidPropertyValue", value, propertyName, propertyType.Name);
		}

		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "IgnoredPropertyValue", value, propertyName, propertyType.Name);
		}

		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			// Uses the name of the node the reader is on, so it must be called before that element
			// is skipped, as ReadChildren does.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "UnexpectedXmlElement", reader.Name);
		}

		public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid newId)
		{
			// The new Id is shown in "D" form: 32 hex digits in groups separated by hyphens.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "MissingId", newId.ToString("D", CultureInfo.CurrentCulture));
		}

		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "MissingMoniker", monikerAttributeName);
		}

		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			Add(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingShortFormRelationship", relationshipType.Name);
		}

		public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			// {0} is the name of the element found at the reader, {1} the relationship type.
			Add(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingFullFormRelationship", reader.Name, relationshipType.Name);
		}

		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipType)
		{
			Add(serializationContext, reader, SerializationMessageKind.Error, "DanglingRelationship", relationshipType);
		}

		public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName)
		{
			// Called while writing, with no reader, so the message carries no line position.
			Add(serializationContext, null, SerializationMessageKind.Error, "CannotMonikerizeElement", domainClassName);
		}
	}
}
