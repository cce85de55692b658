using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Reads and writes EndShape elements. Tags that belong to classes derived from EndShape are
	/// handed to those classes' serializers, which are found through lookup tables built on first
	/// use.
	/// </summary>
	public class EndShapeSerializer : ImageShapeSerializer
	{
		// Maps a derived type tag name to its DomainClassInfo.
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a derived moniker tag name to its DomainClassInfo. It is built lazily and
		/// separately from derivedClasses because the element tags and the moniker tags differ.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Construction
		/// <summary>
		/// Constructor
		/// </summary>
		public EndShapeSerializer()
			: base()
		{
		}
		#endregion // Construction

		#region Virtual properties
		/// <summary>
		/// The RootElementName for this serializer
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "endShape"; }
		}

		/// <summary>
		/// The MonikerElementName for this serializer
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "endShapeMoniker"; }
		}

		/// <summary>
		/// The primary attribute name for this serializer.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "Id"; }
		}
		#endregion // Virtual properties

		#region Read method
		/// <summary>
		/// Reads XML for the serialized form and populates the instance with the values
		/// from the serialized form.
		/// </summary>
		/// <param name="serializationContext">context for error reporting and reference resolution.</param>
		/// <param name="element">element to read into</param>
		/// <param name="reader">XmlReader to read serializer information from</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null) { throw new System.ArgumentNullException("serializationContext"); }
			if (element == null) { throw new System.ArgumentNullException("element"); }
			if (reader == null) { throw new System.ArgumentNullException("reader"); }

			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// An empty element such as <endShape Id="..."/> has no children to read. The Skip at
			// the end advances past the element in both cases.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);
					// This clause catches some mal-formed case.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// skip to the next element and move on.
			SerializationUtilities.Skip(reader);
		}
		#endregion // Read method

		#region TryCreateInstance method
		/// <summary>
		/// Create an instance of the DomainClass identified
		/// by the current element in the current serialized file
		/// </summary>
		/// <param name="serializationContext">context for error reporting.</param>
		/// <param name="reader">XmlReader pointing at the node to create an instance for.</param>
		/// <param name="partition">Partition to create the instance in.</param>
		/// <returns>Instance to load, null to bypass this element</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) { throw new System.ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new System.ArgumentNullException("reader"); }
			if (partition == null) { throw new System.ArgumentNullException("partition"); }

			ModelElement newInstance = null;
			// Once an earlier error has marked the result as failed, no more instances are created
			// and null is returned.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					string name = reader.LocalName;

					// If the tag is this serializer's own tag, create the instance here;
					// otherwise look up the serializer of the matching derived class.
					if (String.Compare(name, XmlTagName, StringComparison.CurrentCulture) == 0)
					{
						newInstance = CreateInstance(serializationContext, reader, partition);
					}
					else
					{
						// The table is built once per serializer instance, on the first tag that
						// is not this serializer's own, and is reused for every later lookup.
						if (derivedClasses == null)
						{
							ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
						}

						DomainClassInfo classInfo;
						// An unknown tag leaves newInstance null, which makes the caller bypass
						// the element.
						if (derivedClasses.TryGetValue(name, out classInfo) && classInfo != null)
						{
							EndShapeSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id) as EndShapeSerializer;
							newInstance = serializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}

			return newInstance;
		}

		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="partition">The partition.</param>
		/// <returns>ModelElement.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string idAttrString = reader.GetAttribute("Id");
			Guid idAttrValue;
			try
			{
				if (string.IsNullOrEmpty(idAttrString))
				{
					// A missing or empty Id does not stop the load. A fresh Guid is issued and a
					// warning is reported, so the shape gets a new identity and any moniker that
					// pointed at the old one will not resolve to it.
					idAttrValue = Guid.NewGuid();
					// Report a warning and create a new Id.
					ActivitySerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idAttrValue);
				}
				else
				{
					// Malformed text throws FormatException or OverflowException. The handlers
					// below report it and return null, so this element is bypassed instead of
					// aborting the whole read.
					idAttrValue = new Guid(idAttrString);
				}
				return new EndShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, idAttrValue));
			}
			catch (ArgumentNullException)
			{
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttrString);
			}
			catch (FormatException)
			{
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttrString);
			}
			catch (OverflowException)
			{
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttrString);
			}
			// Only reached after an invalid Id has been reported. Null tells the caller to skip
			// the element.
			return null;
		}

		/// <summary>
		/// Creates the derived classes lookup table.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(EndShape.DomainClassId);
			var listOfDerivedClasses = baseClassInfo.AllDescendants;
			if (listOfDerivedClasses != null)
			{
				foreach (DomainClassInfo classInfo in listOfDerivedClasses)
				{
					Type currentClass = classInfo.ImplementationClass;
					// Abstract classes cannot be instantiated, so they get no entry for element
					// creation. The moniker table below does not apply this filter.
					if (!currentClass.IsAbstract) // Skip abstract classes.
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);
						if (derivedSerializer != null)
						{
							String derivedXmlTagName = derivedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedXmlTagName))
							{
								// Dictionary.Add throws ArgumentException if two derived
								// serializers report the same tag name, so tag names must be
								// unique across all descendants.
								derivedClasses.Add(derivedXmlTagName, classInfo);
							}
						}
					}
				}
			}
		}

		#region Moniker methods
		/// <summary>
		/// Create an instance of the DomainClass referenced
		/// by the element and relationship attributes on the
		/// current reader node. The node is a normal element
		/// node that was listed in the Relationship monikerTags
		/// property.
		/// </summary>
		/// <param name="serializationContext">context for error reporting.</param>
		/// <param name="reader">XmlReader pointing at the node to create an instance for.</param>
		/// <param name="sourceRolePlayer">The element on the other side of the relationship</param>
		/// <param name="relDomainClassId">The relationship that should be used in the moniker</param>
		/// <param name="partition">Partition to create the instance in.</param>
		/// <returns>Moniker instance to load</returns>
		public override Moniker TryCreateMonikerInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			ModelElement sourceRolePlayer,
			Guid relDomainClassId,
			Partition partition)
		{
			if (serializationContext == null) { throw new System.ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new System.ArgumentNullException("reader"); }
			if (sourceRolePlayer == null) { throw new System.ArgumentNullException("sourceRolePlayer"); }
			if (partition == null) { throw new System.ArgumentNullException("partition"); }

			Moniker newInstance = null;
			// Once an earlier error has marked the result as failed, no more monikers are created
			// and null is returned.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					string name = reader.LocalName;

					// If the tag is this serializer's own moniker tag, create the moniker here;
					// otherwise look up the serializer of the matching derived class.
					if (String.Compare(name, MonikerTagName, StringComparison.CurrentCulture) == 0)
					{
						newInstance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
					else
					{
						if (derivedClassMonikers == null)
						{
							ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
						}

						DomainClassInfo classInfo;
						if (derivedClassMonikers.TryGetValue(name, out classInfo) && classInfo != null)
						{
							EndShapeSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id) as EndShapeSerializer;
							newInstance = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
			}

			return newInstance;
		}

		/// <summary>
		/// Creates the moniker instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="sourceRolePlayer">The source role player.</param>
		/// <param name="relDomainClassId">The rel domain class id.</param>
		/// <param name="partition">The partition.</param>
		/// <returns>Moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{

			string sharedId = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			// Without an Id there is nothing to resolve. The missing moniker is reported and null
			// is returned, so the reference is dropped.
			if (string.IsNullOrEmpty(sharedId))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			try
			{
				Guid sharedGuid = new Guid(sharedId);
				// Rewrites the parsed Guid in the "D" form so the moniker key matches the text
				// that Write and CalculateQualifiedName emit. For example, "{0A1B...}" and
				// "0a1b..." both become the same 36-character hyphenated lowercase string, so
				// references resolve whichever form the file used.
				sharedId = sharedGuid.ToString("D", CultureInfo.CurrentCulture);
				Moniker moniker = new Moniker(new MonikerKey(sharedId, relDomainClassId, EndShape.DomainClassId, partition.Store), partition.Store);
				// The file location, line and column are kept on the moniker so that a later
				// failure to resolve it can point at the referencing tag.
				moniker.Location = serializationContext.Location;
				IXmlLineInfo lineinfo = reader as IXmlLineInfo;
				if (lineinfo != null)
				{
					// Retain position information in order to be able to better report errors.
					moniker.Line = lineinfo.LineNumber;
					moniker.Column = lineinfo.LinePosition;
				}
				return moniker;
			}
			catch (FormatException)
			{
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), sharedId);
				return null;
			}
			catch (OverflowException)
			{
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), sharedId);
				return null;
			}
		}

		/// <summary>
		/// Constructs the derived class monikers lookup table.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(EndShape.DomainClassId);
			var listOfDerivedClasses = baseClassInfo.AllDescendants;
			if (listOfDerivedClasses != null)
			{
				foreach (DomainClassInfo classInfo in listOfDerivedClasses)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (derivedSerializer != null)
					{
						String derivedMonikerTagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedMonikerTagName))
						{
							// Same uniqueness rule as the element table. A duplicate moniker tag
							// name throws ArgumentException.
							derivedClassMonikers.Add(derivedMonikerTagName, classInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write the Xml for the moniker referencing the provided element.
		/// </summary>
		/// <param name="serializationContext">context for error reporting.</param>
		/// <param name="element">Element to serialize</param>
		/// <param name="writer">XmlWriter to write serialized information to</param>
		/// <param name="sourceRolePlayer">The element on the other side of the relationship</param>
		/// <param name="relSerializer">The serializer for the relationship. This can be
		/// used to resolve a qualified identifier.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null) { throw new System.ArgumentNullException("serializationContext"); }
			if (element == null) { throw new System.ArgumentNullException("element"); }
			if (writer == null) { throw new System.ArgumentNullException("writer"); }
			if (sourceRolePlayer == null) { throw new System.ArgumentNullException("sourceRolePlayer"); }
			if (relSerializer == null) { throw new System.ArgumentNullException("relSerializer"); }

			// The moniker carries only the Guid text of the target. Reading it back goes through
			// CreateMonikerInstance, which parses and normalizes it.
			string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}
		#endregion // Moniker methods
		#endregion // TryCreateInstance method

		#region Write method
		/// <summary>
		/// Writes out the element for this shape, with its version, id, attributes and child elements.
		/// </summary>
		/// <param name="serializationContext">context for error reporting and reference resolution.</param>
		/// <param name="element">element to serialize</param>
		/// <param name="writer">XmlWriter to write serialized information to</param>
		/// <param name="rootElementSettings">Settings that supply the target namespace and the version to write, if any.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null) { throw new System.ArgumentNullException("serializationContext"); }
			if (element == null) { throw new System.ArgumentNullException("element"); }
			if (writer == null) { throw new System.ArgumentNullException("writer"); }

			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			// Version.ToString(4) needs all four components to be defined, for example 1.0.0.0. A
			// version created with fewer components makes it throw ArgumentException.
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			// Id is written in the "D" form, the same form CreateInstance parses and the moniker
			// keys are normalized to, so a saved shape and the references to it stay consistent.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));

			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are written only if writing the attributes succeeded. The end tag
			// below is written either way, so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}
		#endregion // Write method

		#region CalculateQualifiedName method
		/// <summary>
		/// Returns the Id of the element for use on a moniker tag.
		/// </summary>
		/// <param name="directory">The directory used by the serializer</param>
		/// <param name="element">element to determine the qualified name</param>
		/// <returns>The full string id for the element.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) { throw new System.ArgumentNullException("directory"); }
			if (element == null) { throw new System.ArgumentNullException("element"); }

			EndShape elementImplementation = element as EndShape;
			// Produces the same "D" form that Write puts on the Id attribute.
			return elementImplementation.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns the qualifier for moniker.
		/// </summary>
		/// <param name="directory">The directory used by the serializer</param>
		/// <param name="element">The element on one side of the relationship</param>
		/// <returns>an empty string</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null) { throw new System.ArgumentNullException("directory"); }
			if (element == null) { throw new System.ArgumentNullException("element"); }

			// The qualifier is always empty because the Guid Id alone identifies an EndShape.
			return string.Empty;
		}
		#endregion // CalculateQualifiedName method
	}
}
