using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Resources;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using dorbevo.Modelling.UseCases;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Provides serialization support for IncludeLinks defined in the UseCases Domain Model
	/// </summary>
	public class IncludeLinkSerializer : BinaryLinkShapeSerializer
	{
		/// <summary>
		/// Cache of XML tag name to concrete descendant class, built on first use by
		/// ConstructDerivedClassesLookupTable and kept for the serializer's lifetime, so
		/// descendants registered later are not seen.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Cache of moniker tag name to descendant class, built on first use; it stays empty when
		/// no descendant defines a moniker tag.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#region IDomainClassXmlSerializer Members
		/// <summary>
		/// The serializer's associated XML tag name.
		/// </summary>
		public override String XmlTagName
		{
			[DebuggerStepThrough]
			get { return "includeLink"; }
		}
		
		/// <summary>
		/// The serializer's associated Moniker Tag name.
		/// </summary>
		public override String MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		
		/// <summary>
		/// The serializer's associated Moniker attribute name.
		/// </summary>
		public override String MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		
		/// <summary>
		/// Deserialize the class from the reader's state.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			if(reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			// Attributes are read before any child element, so a failure recorded here skips the
			// children entirely and only the final Skip runs.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if(!serializationContext.Result.Failed)
			{
				if(!reader.IsEmptyElement)
				{
					// Moves the reader from this start tag onto its first child element, so the
					// loop below starts on the first child.
					SerializationUtilities.SkipToFirstChild(reader);
					// The loop stops at the first failure, at end of input or on any non-element
					// node such as the closing tag.
					while(!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						ReadElements(serializationContext, element, reader);
						if(!serializationContext.Result.Failed)
						{
							if (!reader.EOF && (reader.NodeType == XmlNodeType.Element))
							{
								// A child element that ReadElements left unconsumed is reported
								// and skipped, so one unknown element does not stall the loop or
								// end the read.
								UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
								SerializationUtilities.Skip(reader);
							}
						}
					}
				}
			}
			// Always runs, even after a failure, so the reader ends up past this element for
			// whoever reads next.
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// If the reader is currently positioned on a start tag, determine whether this class is responsible for deserializing the instance data.
		/// </summary>
		/// <returns>returns null if class is not responsible for deserialization.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if(partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			
			ModelElement retVal = null;
			if(!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string readerLocalName = reader.LocalName;
				// The match is exact and culture-sensitive, so "IncludeLink" with different casing
				// is not recognised as this tag.
				if(string.Compare(readerLocalName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					// If the tag name matches our tag name that this instance is capable of deserializing...
					retVal = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Otherwise, ask our derived classes if they can deserialize the current instance
					if(derivedClasses == null)
					{
						// Built lazily on the first tag that does not match, because the directory
						// and its serializers are only reachable through the context and partition
						// given here.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass;
					// An unknown tag leaves retVal null, which tells the caller this serializer
					// does not own the element.
					if(derivedClasses.TryGetValue(readerLocalName, out derivedClass) && (derivedClass != null))
					{
						// If a derived class with a tag name matching the reader's current tag name...
						IncludeLinkSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as IncludeLinkSerializer;
						// The registered serializer is cast with 'as'; the call assumes every
						// listed descendant is handled by an IncludeLinkSerializer.
						retVal = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Create an instance of this class. This method is only called after this instance has been determined responsible for deserializing.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Only the empty shape is created in the partition here; its properties and children
			// are filled in later by Read.
			return new IncludeLink(partition);
		}
		
		/// <summary>
		/// Maps each concrete descendant's XML tag name to its class info, so a tag this serializer
		/// does not own can be handed to the right subclass.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Create lookup tables for use when relationship has derived classes.
			this.derivedClasses = new Dictionary<String, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(IncludeLink.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClasses = domainClass.AllDescendants;
			if(derivedClasses != null)
			{
				foreach(DomainClassInfo derivedClass in derivedClasses)
				{
					// Only consider derived classes which are NOT abstract
					System.Type derivedClassType = derivedClass.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be
					// created.
					if(!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if(derivedClassSerializer != null)
						{
							// Check if a specific XmlTagName is defined
							string derivedClassElementName = derivedClassSerializer.XmlTagName;
							// Descendants with an empty tag name cannot be matched against a
							// reader tag, so they are not added.
							if(!string.IsNullOrEmpty(derivedClassElementName))
							{
								// Dictionary.Add throws if two descendants share a tag name, so
								// tag names must be unique across the hierarchy.
								this.derivedClasses.Add(derivedClassElementName, derivedClass);
							}
						}
					}
				}
			}
		}
		
		///<summary>
		///If the reader is currently positioned on a start tag, determine whether this class is responsible for deserializing the instance data.
		/// - sourceRolePlayer is the element that is playing the Source role. It is not always assignable to the embedding element.
		/// - relDomainClassId is the domain class for the relationship being deserialized.
		/// - returns null if class is not responsible for deserialization.
		///</summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if(sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if(partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			
			Moniker retVal = null;
			if(!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string readerLocalName = reader.LocalName;
				// MonikerTagName is empty and an element's local name is never empty, so this
				// branch does not match and lookup goes straight to the descendants.
				if(string.Compare(readerLocalName, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					// If the tag name matches our tag name that this instance is capable of deserializing...
					retVal = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Otherwise, ask our derived classes if they can deserialize the current instance
					if(derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass;
					// With no descendant moniker tags the table is empty and the result is null,
					// meaning the link is never read back as a moniker reference.
					if(derivedClassMonikers.TryGetValue(readerLocalName, out derivedClass) && (derivedClass != null))
					{
						// If a derived class with a tag name matching the reader's current tag name...
						IncludeLinkSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as IncludeLinkSerializer;
						retVal = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Create an instance of the class. This method is only called after the embedding element has either the current Xml tag as the Moniker
		/// - or the Serializer knows its the appropriate serializer because its derived from the one being asked to deserialize.
		/// </summary>
		///<param name="sourceRolePlayer">is the element that is playing the Source role. It is not always assignable to the embedding element.</param>
		///<param name="relDomainClassId">is the domain class for the relationship being deserialized.</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// This link cannot be referenced by moniker; reaching this throws rather than
			// returning a partial moniker.
			throw new NotSupportedException();
		}
		
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Create lookup tables for use when relationship has derived classes.
			derivedClassMonikers = new Dictionary<String, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(IncludeLink.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClasses = domainClass.AllDescendants;
			if(derivedClasses != null)
			{
				foreach(DomainClassInfo derivedClass in derivedClasses)
				{
					// Abstract descendants are included here, unlike the element table, since a
					// moniker refers to an element and does not create one.
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if(derivedClassSerializer != null)
					{
						// Check if a specific moniker tag is defined
						string derivedClassMonikerName = derivedClassSerializer.MonikerTagName;
						if(!string.IsNullOrEmpty(derivedClassMonikerName))
						{
							// Add throws on a duplicate moniker tag name among descendants.
							this.derivedClassMonikers.Add(derivedClassMonikerName, derivedClass);
						}
					}
				}
			}
		}
		
		///<summary>
		/// Serialize a moniker to reference an element.
		/// - sourceRolePlayer is the element that is playing the source role.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Writes no XML; it only records an error in the context, so callers should check
			// Result.Failed afterwards.
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "IncludeLink");
		}
		
		/// <summary>
		/// Serialize the instance
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			if(writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			
			// A namespace is written only for a root element that has a non-empty target
			// namespace; nested links always get an unqualified tag.
			if((rootElementSettings != null) && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// write the qualified xml tag
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				// write the unqualified xml tag
				writer.WriteStartElement(XmlTagName);
			}
			if(rootElementSettings != null)
			{
				// this is a root level element, so write the dslVersion
				if(rootElementSettings.Version != null)
				{
					// ToString(4) writes all four version parts, for example 1.0.0.0.
					writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
				}
			}
			// Attributes must come before WriteElements, because XmlWriter cannot add an attribute
			// once child content has been written.
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// now write data for the elements which are chidren of this element
			if(!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			// Runs even after a failure so the writer's element nesting stays balanced.
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Calculate the Qualified Name (or QName) for the given model element.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			// Anything other than an IncludeLink becomes null here and is passed on to
			// FindEmbeddingElement unchanged.
			IncludeLink linkInstance = element as IncludeLink;
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(linkInstance);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				// The link has no name of its own, so it takes the qualified name of the element
				// that embeds it.
				return serializer.CalculateQualifiedName(directory, embeddingElement);
			}
			// A link with no embedding element gets an empty qualified name.
			return string.Empty;
		}
		
		/// <summary>
		/// Gets the moniker qualifier.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if(directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}
			IncludeLink linkInstance = element as IncludeLink;
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(linkInstance);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				// The qualifier also comes from the embedding element, so moving the link under
				// another parent changes it.
				return serializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}
		#endregion
	}
}
