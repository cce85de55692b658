using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Resources;
using sysglobl = global::System;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Serializes UseCaseShape elements: the shape itself as a useCaseShape element carrying its
	/// Id, and references to it as useCaseShapeMoniker elements whose Id attribute holds the same
	/// Guid text. Derived tag names are resolved through two lookup tables built lazily on first
	/// use.
	/// </summary>
	public class UseCaseShapeSerializer : NodeShapeSerializer
	{
		/// <summary>
		/// UseCaseShapeSerializer Constructor
		/// </summary>
		public UseCaseShapeSerializer()
			: base()
		{
		}

		/// <summary>
		/// This is the XML tag name used to serialize an instance of UseCaseShape.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return @"useCaseShape"; }
		}

		/// <summary>
		/// This is the XML tag name used to serialize a monikerized instance of UseCaseShape.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return @"useCaseShapeMoniker"; }
		}

		/// <summary>
		/// This is the name of the XML attribute that stores the moniker of UseCaseShape in a serialized monikerized instance.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return @"Id"; }
		}

			/// <summary>
		/// Reads XML and initializes a new model element instance.
		/// </summary>
		/// <param name="serializationContext">Used when sub-serializers are called and for
		/// error reporting.</param>
		/// <param name="element">The model element to be initialized.
		/// </param>
		/// <param name="reader">The top-level XmlReader.
		/// <para>On entry, the reader is positioned where the ModelElement being read started.</para>
		/// <para>On exit, the reader must be positioned where the ModelElement ended.</para>
		/// </param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Child elements are read only when the earlier steps have not failed and the element
			// is not self-closing; an empty element has no children and no end tag to reach.
			if ((serializationContext.Result.Failed != true) && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// Loops while positioned on a child element, because ReadElements consumes only
				// the children it recognizes and leaves the reader on the first one it does not.
				while ((serializationContext.Result.Failed != true) && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
				{
					ReadElements(serializationContext, element, reader);
					// Anything still at an element position after ReadElements is unknown to this
					// serializer; it is reported and skipped so the loop advances instead of
					// spinning on the same node.
					if ((serializationContext.Result.Failed != true) && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// Skip the end element's tag.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Test to see if the serializer can deserialize the current element or one
		/// of its descendents and if so, then create a new model element instance.
		/// </summary>
		/// <param name="serializationContext">Used when sub-serializers are called and for
		/// error reporting.</param>
		/// <param name="reader">An XmlReader.
		/// <para>On entry, the reader is positioned at the current element to be tested.</para>
		/// <para>On exit, the reader must be unchanged.</para>
		/// </param>
		/// <param name="partition">A Partition to place the element in.</param>
		/// <returns>A newly constructed ModelElement or null if the element isn't compatible
		/// and CanRead should be called on other serializers.
		/// </returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			ModelElement newElement = null;
			if ((serializationContext.Result.Failed != true) && (reader.EOF != true) && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;

				// The tag comparison is exact in case, using the current culture; useCaseShape and
				// UseCaseShape are different tags.
				if (String.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built once per serializer instance and then reused; a class
					// registered after this point is not picked up.
					if (derivedClasses == null)
					{
						// A serializer can be used to deserialize a derived type.
						// For such serializers, we need to construct a mapping
						// from Xml tag names to the Type that is supported by the
						// serializer. It is just done once, at first element read.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && (derivedClassInfo != null))
					{
						UseCaseShapeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as UseCaseShapeSerializer;
						// The cast to UseCaseShapeSerializer is only valid if each derived class's
						// serializer derives from this one.
						newElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return newElement;
		}

		/// <summary>
		/// Create a model element, given a domain class and a partition.
		/// </summary>
		/// <param name="serializationContext">Used for deferred xml reference fixups and for error reporting.</param>
		/// <param name="reader">Attributes of the instance to be created.</param>
		/// <param name="partition">Partition into which the new element should be placed.</param>
		/// <returns>Model element instance of the specified model class.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// A missing or empty Id is not an error that stops loading: a fresh Guid is generated
			// and a MissingId message is reported, so the shape still loads but any moniker
			// written against its old identity will not resolve to it.
			string idString = reader.GetAttribute("Id");
			Guid instanceId;
			try
			{
				if (String.IsNullOrEmpty(idString))
				{
					instanceId = Guid.NewGuid();
					UseCasesSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, instanceId);
				}
				else
				{
					// Any Guid text format accepted by the Guid constructor is allowed here; a
					// malformed value lands in the FormatException or OverflowException handler
					// below and the method returns null instead of throwing.
					instanceId = new Guid(idString);
				}
				return new UseCaseShape(partition, new PropertyAssignment(Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, instanceId));
			}
			catch (ArgumentNullException)
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idString);
			}
			catch (FormatException)
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idString);
			}
			catch (OverflowException)
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idString);
			}
			// Reached only after an invalid Id was reported; callers receive null and no element
			// is created in the partition.
			return null;
		}

		/// <summary>
		/// A serializer can be used to deserialize a derived type.
		/// For such serializers, we need to construct a mapping
		/// from Xml tag names to the Type that supported by the
		/// serializer. This method constructs this mapping table.
		/// It is invoked just once, at first element read.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Dictionary.Add throws if two derived serializers report the same XmlTagName, so tag
			// names must be unique among descendants.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// You can't actually derive from UseCaseShape, but we'll check
			// all the derived classes anyway, to protect against codegeneration
			// bugs due to bad customization.
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass((UseCaseShape.DomainClassId));
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = classInfo.AllDescendants;
			if (allDerivedClasses != null)
			{				
				foreach (DomainClassInfo derivedClassInfo in allDerivedClasses)
				{
					sysglobl::Type derivedType = derivedClassInfo.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from a tag.
					if (!derivedType.IsAbstract)
					{
						// Instance is not abstract.
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (derivedClassSerializer != null)
						{
							string xmlTag = derivedClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTag))
							{
								// Element is instantiable and supports serialization/deserialization
								// Add it to the mapping table.
								derivedClasses.Add(xmlTag, derivedClassInfo);
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Create a moniker using the supplied XmlReader.
		/// </summary>
		/// <param name="serializationContext">A serialization context.</param>
		/// <param name="reader">Xml stream for the serialized moniker.</param>
		/// <param name="sourceRolePlayer">Element on which the relationship to this element is being followed.</param>
		/// <param name="relDomainClassId">Id of the domain relationship being followed to get to this element.</param>
		/// <param name="partition">A Partition to place the element in.</param>
		/// <returns>Moniker instance or null if the relationship isn't compatible
		/// and CanCreateMonikerInstance should be called on other relationship serializers.
		/// </returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			Moniker newMoniker = null;
			if ((serializationContext.Result.Failed != true) && (reader.EOF != true) && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				if (String.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					newMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						// A serializer can be used to deserialize a derived type.
						// For such serializers, we need to construct a mapping
						// from Xml tag names to the Type that supported by the
						// serializer. It is just done once, at first element read.
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && (derivedClassInfo != null))
					{
						UseCaseShapeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as UseCaseShapeSerializer;
						newMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return newMoniker;
		}

		/// <summary>
		/// Create a moniker from the provided information.
		/// </summary>
		/// <param name="serializationContext">Used when error reporting.</param>
		/// <param name="reader">An XmlReader positioned on the start of a moniker that describes this object.</param>
		/// <param name="sourceRolePlayer">Element on which the relationship to this element is being followed.</param>
		/// <param name="relDomainClassId">Id of the domain relationship being followed to get to this element.</param>
		/// <param name="partition">A Partition to place the element in.</param>
		/// <returns>Moniker instance.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerStr = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// Error cases
			if (string.IsNullOrEmpty(monikerStr))
			{
				UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			try
			{
				System.Guid monikerGuid = new System.Guid(monikerStr);
				// Normalizing to the "D" form (32 hex digits with hyphens) makes the moniker key
				// match what CalculateQualifiedName writes, so an Id stored in braces or without
				// hyphens still resolves to the same shape.
				monikerStr = monikerGuid.ToString("D", System.Globalization.CultureInfo.CurrentCulture);     // Normalize moniker qualifier

				// The key combines the Guid text, the relationship being followed and the
				// UseCaseShape domain class, so the same Guid seen through another relationship
				// produces a distinct moniker.
				Moniker newMoniker = new Moniker(new MonikerKey(monikerStr, relDomainClassId, UseCaseShape.DomainClassId, partition.Store), partition.Store);												
				// Location, line and column are recorded so that an unresolved moniker can be
				// reported at its place in the file; line info is only available when the reader
				// implements IXmlLineInfo.
				newMoniker.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					newMoniker.Line = lineInfo.LineNumber;
					newMoniker.Column = lineInfo.LinePosition;
				}

				return newMoniker;
			}
			catch (FormatException)
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(System.Guid), monikerStr);
				return null;
			}
			catch (OverflowException)
			{
				UseCasesSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(System.Guid), monikerStr);
				return null;
			}
		}

		/// <summary>
		/// A serializer can be used to deserialize a derived type.
		/// For such serializers, we need to construct a mapping
		/// from Xml moniker tag names to the Type that supported by the
		/// serializer. This method constructs this mapping table.
		/// It is invoked just once, at first element read.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// You can't actually derive from UseCaseShape, but we'll check
			// all the derived classes anyway, to protect against codegeneration
			// bugs due to bad customization.
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass((UseCaseShape.DomainClassId));
			// Unlike the element table, abstract descendants are kept here, since a moniker only
			// names an element and creates nothing.
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = classInfo.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClassInfo in allDerivedClasses)
				{
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedClassSerializer != null)
					{
						string monikerTag = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTag))
						{
							// Element is instantiable and supports serialization/deserialization
							// Add it to the mapping table.
							derivedClassMonikers.Add(monikerTag, derivedClassInfo);
						}
					}
				}
			}
		}


		/// <summary>
		/// Write a moniker representing the given element to the given XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Used for error reporting.</param>
		/// <param name="element">The element to generate a moniker for.</param>
		/// <param name="writer">The XmlWriter to write.</param>
		/// <param name="sourceRolePlayer">Element on which relationship to this element is being followed.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new ArgumentNullException("relSerializer");
			}

			// The moniker text is the shape's Id in "D" form, matching what CreateMonikerInstance
			// normalizes on reading.
			string monikerStr = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, monikerStr);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write an XML string representing the given element.
		/// </summary>
		/// <param name="serializationContext">Used when sub-serializers are called and for
		/// error reporting.</param>
		/// <param name="element">The element to serialize. This will always be an element
		/// of the serializer's domain class.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="rootElementSettings">Serialization settings for the current root model element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			// The namespace is written only for a root element whose settings name a non-empty
			// target namespace; nested shapes pass null and are written without one.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			// The Id is always written, so a file saved here never triggers the MissingId path on
			// reload.
			writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));

			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are written only if the attributes were written without failure, so a
			// failed save stops short of writing further content.
			if (serializationContext.Result.Failed != true)
			{
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculate the qualified name for a model element.
		/// </summary>
		/// <param name="directory">Directory of serializers.</param>
		/// <param name="element">Model element</param>
		/// <returns>Id-based moniker</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			UseCaseShape instance = element as UseCaseShape;
			// Any element that is not a UseCaseShape makes instance null and this line throw a
			// NullReferenceException, so only UseCaseShape elements may be passed in.
			return instance.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Resolve a moniker that identifies this element.
		/// </summary>
		/// <param name="directory">Directory of serializers.</param>
		/// <param name="element">Model element instance.</param>
		/// <returns>Element type specific qualifier. Do not include the element type.
		/// For example, the qualifier for a document is the file path.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			// Element will be resolved using root serializer
			// No need to specify any qualifier
			return String.Empty;
		}

		// This dictionary maps from XmlTagName strings to DomainClassInfo structures.
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses;
		// This dictionary maps from MonikerTagName strings to DomainClassInfo structures.
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers;
	}
}
