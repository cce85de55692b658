using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Security.Permissions;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Components
{
	#region Links

	/// <summary>
	/// XML serializer class for GeneralizationLink. Handles the case of an 
	/// element not being nested inside its containing element.
	/// </summary>
	public class GeneralizationLinkSerializer : BinaryLinkShapeSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Initializes a new instance of the <see cref="GeneralizationLinkSerializer"/> class.
		/// </summary>
		public GeneralizationLinkSerializer()
		{
		}

		/// <summary>
		/// Gets the name of the XML tag representing the element.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "generalizationLink";
			}
		}

		/// <summary>
		/// Gets the name of the XML tag representing the element's moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the name of the XML attribute representing the element's moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Initializes an instance of this class of model element and reads in
		/// data from the <paramref name="reader"/> and stores it on the element.
		/// </summary>
		/// <remarks>
		/// When overriding this method, please either call the base class first in
		/// the overridden method, or call ReadPropertiesFromAttributes() and
		/// ReadElements(). This method does not include the code for reading the
		/// Shapes element, because this element contains the model element
		/// itself as a child element.
		/// </remarks>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check for argument errors.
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
			#endregion

			// Attributes must be read before moving to the first child, because they are only
			// available while the reader is on the start tag.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// An empty element such as <generalizationLink/> has no child nodes to read, so only
			// its attributes are taken and the reader goes straight to the final Skip.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// Each pass must move the reader past at least one element; ReadElements consumes
				// the children it knows, and the branch below skips one it does not, so the loop
				// always ends at the parent's end tag or at EOF.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);

					// Error out on unexpected element.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// The unknown child is reported through the serialization result and
						// skipped, so one stray element does not stop the rest of the link from
						// loading unless the message marks the result as failed.
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader); // Throw it away.
					}
				}
			}

			// Read to the next element.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Creates a new model element instance based upon the current position of the
		/// reader, or returns null when no instance is supported at the given position.
		/// </summary>
		/// <remarks>
		/// This method is required to support hierarchical unions of models and diagrams in a single file.
		/// A model element may be serialized as a child of its parent via a relationship from the parent's
		/// serializer, or it may be serialized as a root element in the file.  When a child element is
		/// pulled from the file and its parent does not exist, we have a couple of options.  We can try
		/// to resolve the parent element by pulling it from the file as well, or we can create the 
		/// element directly when reading the root element.  This method provides support for the latter
		/// so that links can be created directly, and their source/targets resolved later via their
		/// subsequent moniker references.
		/// </remarks>
		/// <returns>A new instance of a model element, or null when unsupported.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check for argument errors.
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
			#endregion

			ModelElement newElement = null;

			// A reader sitting on text, a comment or an end tag, or a context that has already
			// failed, produces no instance and returns null.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string readerName = reader.LocalName;
				if (string.Compare(readerName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// It's an exact match, so create a new instance from this serializer.
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// It may be a derived element in this hierarchy.
					if (derivedClasses == null)
					{
						// The table is built once, on the first tag that does not match exactly,
						// and is then kept for the life of this serializer; descendants registered
						// later are not picked up.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo domainClass = null;
					// An unknown tag is not an error here: newElement stays null so the caller can
					// offer the element to another serializer.
					if (derivedClasses.TryGetValue(readerName, out domainClass) && null != domainClass)
					{
						// Yep, it's a derived class, so get a serializer for that type and make 
						// a new element from it.
						GeneralizationLinkSerializer derivedSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as GeneralizationLinkSerializer;
						// CreateInstance is called on the derived serializer directly rather than
						// TryCreateInstance, so the tag is matched only once.
						newElement = derivedSerializer.CreateInstance(serializationContext, reader, partition); // Note: recursion
					}
				}
			}

			return newElement;
		}

		/// <summary>
		/// Creates a new instance of this link, primarily as a root element in the file.
		/// </summary>
		/// <remarks>
		/// Refer to remarks for <see cref="TryCreateInstance"/>.
		/// You should not call this protected method directly.
		/// </remarks>
		/// <returns>A new model element instance or null when unsupported.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Creates the link without role players; its source and target are filled in later
			// from the moniker references read afterwards.
			return new GeneralizationLink(partition);
		}

		/// <summary>
		/// Constructs the derived classes lookup table.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Keys use the current culture, matching the string.Compare in TryCreateInstance, so a
			// tag found by one comparison is found by the other.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(GeneralizationLink.DomainClassId);
			// AllDescendants covers every level below GeneralizationLink, not only direct
			// subclasses, so one lookup resolves a tag for any depth of derivation.
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = rootDomainClass.AllDescendants;
			if (null != derivedClassInfos)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					
					Type derivedClassType = derivedClassInfo.ImplementationClass;
					// Abstract descendants are left out because no instance can be created for
					// them; a tag naming an abstract class therefore finds no entry and
					// TryCreateInstance returns null.
					if (!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (null != derivedClassSerializer)
						{
							string derivedClassXmlTagName = derivedClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedClassXmlTagName))
							{
								// Dictionary.Add throws ArgumentException if two concrete
								// descendants share a tag name, so every derived serializer needs
								// its own XmlTagName.
								derivedClasses.Add(derivedClassXmlTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a new model element instance based upon the current position of the
		/// reader, or returns null when no instance is supported at the given position.
		/// </summary>
		/// <remarks>
		/// An instance is created based upon the current position of the reader when
		/// this serializer is encountered as a child element.  The ModelElement instance
		/// is fixed up after creation so that it becomes a child of its source role
		/// player.
		/// </remarks>
		/// <returns>A new instance of a model element, or null when unsupported.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Check for argument errors.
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
			#endregion

			Moniker newMoniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string readerName = reader.LocalName;
				// MonikerTagName is always empty here and an element's LocalName is never empty,
				// so this exact match cannot succeed; only a derived class whose serializer
				// declares a non-empty moniker tag can yield a moniker, through the table below.
				if (string.Compare(readerName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// It's an exact match, so create a new instance from this serializer.
					newMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// It may be a derived element in this hierarchy.
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo domainClass = null;
					if (derivedClassMonikers.TryGetValue(readerName, out domainClass) && null != domainClass)
					{
						// Yep, it's a derived class, so get a serializer for that type and make 
						// a new element from it.
						GeneralizationLinkSerializer derivedSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as GeneralizationLinkSerializer;
						newMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition); // Note: recursion
					}
				}
			}

			return newMoniker;
		}

		/// <summary>
		/// Monikers are not supported for links, so this method will throw.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Reached only when a moniker tag matches exactly, which cannot happen with an empty
			// MonikerTagName, so links of this kind are never created from a moniker reference.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs the derived class monikers lookup table.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(GeneralizationLink.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = rootDomainClass.AllDescendants;
			if (null != derivedClassInfos)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					
					// Unlike the element table, abstract descendants are not skipped here, because
					// a moniker only refers to an element and never creates one; only the
					// serializer's moniker tag decides whether the class is listed.
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (null != derivedClassSerializer)
					{
						string derivedClassMonikerTagName = derivedClassSerializer.MonikerTagName;
						// With an empty moniker tag, as this class and any descendant that keeps
						// the default return, nothing is added, so the table can end up empty and
						// every lookup then falls through to a null moniker.
						if (!string.IsNullOrEmpty(derivedClassMonikerTagName))
						{
							// Dictionary.Add throws ArgumentException if two descendants declare
							// the same moniker tag, so each tag must be unique across the
							// hierarchy.
							derivedClassMonikers.Add(derivedClassMonikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// This method is not supported. DomainModels should not have monikerized links as child elements.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Reports the problem through the serialization context instead of writing a
			// reference, so nothing is written for this link and the save result shows the error.
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "GeneralizationLink");
		}

		/// <summary>
		/// Writes the model element data to the <paramref name="writer"/> in XML representing the state of the element.
		/// </summary>
		/// <remarks>
		/// When overriding this method, please either call the base class first in
		/// the overridden method, or call WritePropertiesAsAttributes() and
		/// WriteElements().  This method does not wrap the XML element in a "Shapes"
		/// element because diagrams are always written as root elements, and not as
		/// child elements.  The element is wrapped using its own name, because this
		/// is the root element written to file.
		/// </remarks>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Check for argument errors.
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
			#endregion

			// Write the schema target namespace if specified by the root element settings.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			// Write dslVersion attribute if specified by the root element settings.
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Child elements are skipped once attribute writing has failed, but the end tag is
			// still written so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculates the qualified name of the element. Returns an empty string if no Name property has been defined.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check for argument errors.
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion

			GeneralizationLink linkElement = element as GeneralizationLink;

			// A link has no Name of its own, so the qualified name is borrowed from the element
			// that embeds it; a link with no embedding element gets an empty name.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(linkElement);
			if (null != embeddingElement)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return embeddingSerializer.CalculateQualifiedName(directory, embeddingElement);
			}
			return string.Empty;
		}

		/// <summary>
		/// Gets the external qualifier used to create the moniker.
		/// </summary>
		/// <returns>The qualifier to use when monikerizing this element, or string.Empty is none was specified.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check for argument errors.
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion

			GeneralizationLink linkElement = element as GeneralizationLink; 

			// The qualifier comes from the embedding element for the same reason; with no
			// embedding element the result is empty.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(linkElement);
			if (null != embeddingElement)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return embeddingSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}
	}
	/// <summary>
	/// XML serializer class for CommentLink. Handles the case of an
	/// element not being nested inside its containing element.
	/// </summary>
	public class CommentLinkSerializer : BinaryLinkShapeSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Initializes a new instance of the <see cref="CommentLinkSerializer"/> class.
		/// </summary>
		public CommentLinkSerializer()
		{
		}

		/// <summary>
		/// Gets the name of the XML tag representing the element.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "commentLink";
			}
		}

		/// <summary>
		/// Gets the name of the XML tag representing the element's moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the name of the XML attribute representing the element's moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Initializes an instance of this class of model element and reads in
		/// data from the <paramref name="reader"/> and stores it on the element.
		/// </summary>
		/// <remarks>
		/// When overriding this method, please either call the base class first in
		/// the overridden method, or call ReadPropertiesFromAttributes() and
		/// ReadElements(). This method does not include the code for reading the
		/// Shapes element, because this element contains the model element
		/// itself as a child element.
		/// </remarks>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check for argument errors.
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
			#endregion

			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// An empty element has no children to read, so only its attributes are taken.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// Each pass consumes or skips at least one child element, so the loop always
				// reaches the end tag or EOF.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);

					// Error out on unexpected element.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader); // Throw it away.
					}
				}
			}

			// Read to the next element.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Creates a new model element instance based upon the current position of the
		/// reader, or returns null when no instance is supported at the given position.
		/// </summary>
		/// <remarks>
		/// This method is required to support hierarchical unions of models and diagrams in a single file.
		/// A model element may be serialized as a child of its parent via a relationship from the parent's
		/// serializer, or it may be serialized as a root element in the file.  When a child element is
		/// pulled from the file and its parent does not exist, we have a couple of options.  We can try
		/// to resolve the parent element by pulling it from the file as well, or we can create the 
		/// element directly when reading the root element.  This method provides support for the latter
		/// so that links can be created directly, and their source/targets resolved later via their
		/// subsequent moniker references.
		/// </remarks>
		/// <returns>A new instance of a model element, or null when unsupported.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check for argument errors.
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
			#endregion

			ModelElement newElement = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string readerName = reader.LocalName;
				if (string.Compare(readerName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// It's an exact match, so create a new instance from this serializer.
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// It may be a derived element in this hierarchy.
					if (derivedClasses == null)
					{
						// Built once, on the first tag that is not an exact match, and reused
						// afterwards.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo domainClass = null;
					// An unknown tag leaves newElement null so another serializer can take the
					// element.
					if (derivedClasses.TryGetValue(readerName, out domainClass) && null != domainClass)
					{
						// Yep, it's a derived class, so get a serializer for that type and make 
						// a new element from it.
						CommentLinkSerializer derivedSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as CommentLinkSerializer;
						newElement = derivedSerializer.CreateInstance(serializationContext, reader, partition); // Note: recursion
					}
				}
			}

			return newElement;
		}

		/// <summary>
		/// Creates a new instance of this link, primarily as a root element in the file.
		/// </summary>
		/// <remarks>
		/// Refer to remarks for <see cref="TryCreateInstance"/>.
		/// You should not call this protected method directly.
		/// </remarks>
		/// <returns>A new model element instance or null when unsupported.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Created without role players; source and target come from the later moniker
			// references.
			return new CommentLink(partition);
		}

		/// <summary>
		/// Constructs the derived classes lookup table.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(CommentLink.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = rootDomainClass.AllDescendants;
			if (null != derivedClassInfos)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{

					Type derivedClassType = derivedClassInfo.ImplementationClass;
					// Abstract descendants are left out because no instance can be created for
					// them; their tags make TryCreateInstance return null.
					if (!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (null != derivedClassSerializer)
						{
							string derivedClassXmlTagName = derivedClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedClassXmlTagName))
							{
								// Dictionary.Add throws ArgumentException if two concrete
								// descendants share a tag name.
								derivedClasses.Add(derivedClassXmlTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a new model element instance based upon the current position of the
		/// reader, or returns null when no instance is supported at the given position.
		/// </summary>
		/// <remarks>
		/// An instance is created based upon the current position of the reader when
		/// this serializer is encountered as a child element.  The ModelElement instance
		/// is fixed up after creation so that it becomes a child of its source role
		/// player.
		/// </remarks>
		/// <returns>A new instance of a model element, or null when unsupported.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Check for argument errors.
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
			#endregion

			Moniker newMoniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string readerName = reader.LocalName;
				// MonikerTagName is always empty here and an element's LocalName is never empty,
				// so only a derived class with a non-empty moniker tag can yield a moniker.
				if (string.Compare(readerName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// It's an exact match, so create a new instance from this serializer.
					newMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// It may be a derived element in this hierarchy.
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo domainClass = null;
					if (derivedClassMonikers.TryGetValue(readerName, out domainClass) && null != domainClass)
					{
						// Yep, it's a derived class, so get a serializer for that type and make 
						// a new element from it.
						CommentLinkSerializer derivedSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as CommentLinkSerializer;
						newMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition); // Note: recursion
					}
				}
			}

			return newMoniker;
		}

		/// <summary>
		/// Monikers are not supported for links, so this method will throw.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Reached only on an exact moniker-tag match, which an empty MonikerTagName rules out.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs the derived class monikers lookup table.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(CommentLink.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = rootDomainClass.AllDescendants;
			if (null != derivedClassInfos)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{

					// Abstract descendants are kept here, because a moniker only refers to an
					// element and never creates one.
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (null != derivedClassSerializer)
					{
						string derivedClassMonikerTagName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedClassMonikerTagName))
						{
							// Dictionary.Add throws ArgumentException if two descendants declare
							// the same moniker tag.
							derivedClassMonikers.Add(derivedClassMonikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// This method is not supported. DomainModels should not have monikerized links as child elements.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Reports the error through the serialization context and writes nothing for this
			// link.
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "CommentLink");
		}

		/// <summary>
		/// Writes the model element data to the <paramref name="writer"/> in XML representing the state of the element.
		/// </summary>
		/// <remarks>
		/// When overriding this method, please either call the base class first in
		/// the overridden method, or call WritePropertiesAsAttributes() and
		/// WriteElements().  This method does not wrap the XML element in a "Shapes"
		/// element because diagrams are always written as root elements, and not as
		/// child elements.  The element is wrapped using its own name, because this
		/// is the root element written to file.
		/// </remarks>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Check for argument errors.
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
			#endregion

			// Write the schema target namespace if specified by the root element settings.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			// Write dslVersion attribute if specified by the root element settings.
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Children are skipped after a failure, but the end tag is still written so the XML
			// stays well formed.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculates the qualified name of the element. Returns an empty string if no Name property has been defined.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check for argument errors.
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion

			CommentLink linkElement = element as CommentLink;

			// The name is borrowed from the embedding element; with none the result is empty.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(linkElement);
			if (null != embeddingElement)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return embeddingSerializer.CalculateQualifiedName(directory, embeddingElement);
			}
			return string.Empty;
		}

		/// <summary>
		/// Gets the external qualifier used to create the moniker.
		/// </summary>
		/// <returns>The qualifier to use when monikerizing this element, or string.Empty is none was specified.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check for argument errors.
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion

			CommentLink linkElement = element as CommentLink;

			// The qualifier also comes from the embedding element, and is empty when there is
			// none.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(linkElement);
			if (null != embeddingElement)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return embeddingSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}
	}

	#endregion
}
