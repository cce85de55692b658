using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace dratenix.Dsl
{
	/// <summary>
	/// Serialization helper of the dratenix model. For now it gives the moniker resolvers that the
	/// moniker validation uses; loading and saving files come later.
	/// </summary>
	public partial class dratenixSerializationHelper
	{
		private static readonly dratenixSerializationHelper instance = new dratenixSerializationHelper();
		public static dratenixSerializationHelper Instance { get { return instance; } }

		/// <summary>
		/// A fresh map from domain model id to its resolver on every call; the caller clears it.
		/// </summary>
		public IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			return new Dictionary<Guid, IMonikerResolver> { { dratenixDomainModel.DomainModelId, new SimpleMonikerResolver(store, dratenixDomainModel.DomainModelId) } };
		}
	}

	/// <summary>
	/// The messages the serializers report into the serialization result.
	/// </summary>
	public static partial class dratenixSerializationBehaviorSerializationMessages
	{
		private static void Report(SerializationContext serializationContext, XmlReader reader, bool error, string format, params object[] args)
		{
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			string where = lineInfo != null ? string.Format(CultureInfo.CurrentCulture, "{0}({1},{2}): ", serializationContext.Location, lineInfo.LineNumber, lineInfo.LinePosition) : "";
			serializationContext.Result.Messages.Add(where + string.Format(CultureInfo.CurrentCulture, format, args));
			serializationContext.Result.Failed |= error;
		}

		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			Report(serializationContext, reader, false, "Unexpected XML element '{0}'.", reader.LocalName);
		}

		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipName)
		{
			Report(serializationContext, reader, false, "The relationship '{0}' has no target and is dropped.", relationshipName);
		}

		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			Report(serializationContext, reader, false, "The value '{2}' of '{0}' is not a {1} and is ignored.", propertyName, propertyType.Name, value);
		}

		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			Report(serializationContext, reader, true, "The moniker attribute '{0}' is missing.", monikerAttributeName);
		}

		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			Report(serializationContext, reader, true, "The value '{2}' of '{0}' is not a valid {1}.", propertyName, propertyType.Name, value);
		}

		public static void CannotMonikerizeElement(SerializationContext serializationContext, string elementType)
		{
			Report(serializationContext, null, true, "An element of type '{0}' cannot be referenced by a moniker.", elementType);
		}
	}
}
