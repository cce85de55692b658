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
	/// Provides serialization support for GeneralizationLinks defined in the UseCases Domain Model
	/// </summary>
	public class GeneralizationLinkSerializer : BinaryLinkShapeSerializer
	{
		/// <summary>
		/// Cache of XML tag name to concrete descendant class, built on first use by
		/// ConstructDerivedClassesLookupTable and never rebuilt afterwards.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Cache of moniker tag name to descendant class, built on first use; it is empty when no
		/// descendant defines a moniker tag.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#region IDomainClassXmlSerializer Members
		/// <summary>
		/// The serializer's associated XML tag name.
		/// </summary>
		public override String XmlTagName
		{
			[DebuggerStepThrough]
			get { return "generalizationLink"; }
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

			// Attributes are read before children, so a failure here skips every child and leaves
			// only the final Skip.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if(!serializationContext.Result.Failed)
			{
				if(!reader.IsEmptyElement)
				{
					// Moves the reader from this start tag onto its first child element, so the
					// loop below starts on the first child.
					SerializationUtilities.SkipToFirstChild(reader);
					// The loop stops on failure, at end of input or on any non-element node such
					// as the closing tag.
					while(!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						ReadElements(serializationContext, element, reader);
						if(!serializationContext.Result.Failed)
						{
							if (!reader.EOF && (reader.NodeType == XmlNodeType.Element))
							{
								// A child element left over by ReadElements is reported and
								// skipped, so the loop keeps making progress.
								UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
								SerializationUtilities.Skip(reader);
							}
						}
					}
				}
			}
			// Always runs so the reader is placed past this element, even after a failure.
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
				// The comparison is exact and culture-sensitive; casing variants of
				// "generalizationLink" do not match.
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
						// Built lazily, on the first tag that does not match, from the domain
						// directory of the partition given here.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass;
					// An unknown tag leaves retVal null, meaning this serializer does not handle
					// the element.
					if(derivedClasses.TryGetValue(readerLocalName, out derivedClass) && (derivedClass != null))
					{
						// If a derived class with a tag name matching the reader's current tag name...
						GeneralizationLinkSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as GeneralizationLinkSerializer;
						// Relies on every listed descendant having a GeneralizationLinkSerializer
						// registered, because the result of the 'as' cast is used without a check.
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
			// Only the empty shape is created here; Read fills in its state afterwards.
			return new GeneralizationLink(partition);
		}
		
		/// <summary>
		/// Maps each concrete descendant's XML tag name to its class info, so a tag this serializer
		/// does not own can be handed to the right subclass.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Create lookup tables for use when relationship has derived classes.
			this.derivedClasses = new Dictionary<String, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(GeneralizationLink.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClasses = domainClass.AllDescendants;
			if(derivedClasses != null)
			{
				foreach(DomainClassInfo derivedClass in derivedClasses)
				{
					// Only consider derived classes which are NOT abstract
					System.Type derivedClassType = derivedClass.ImplementationClass;
					// Abstract descendants cannot be instantiated, so they are not made reachable
					// by tag.
					if(!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if(derivedClassSerializer != null)
						{
							// Check if a specific XmlTagName is defined
							string derivedClassElementName = derivedClassSerializer.XmlTagName;
							if(!string.IsNullOrEmpty(derivedClassElementName))
							{
								// Add throws if two descendants declare the same tag name.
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
				// MonikerTagName is empty and never equals a real local name, so only descendant
				// moniker tags can match.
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
					// An empty table yields null, so this link is never resolved from a moniker
					// reference.
					if(derivedClassMonikers.TryGetValue(readerLocalName, out derivedClass) && (derivedClass != null))
					{
						// If a derived class with a tag name matching the reader's current tag name...
						GeneralizationLinkSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as GeneralizationLinkSerializer;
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
			// Monikers are not supported for this link; reaching this throws.
			throw new NotSupportedException();
		}
		
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Create lookup tables for use when relationship has derived classes.
			derivedClassMonikers = new Dictionary<String, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(GeneralizationLink.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClasses = domainClass.AllDescendants;
			if(derivedClasses != null)
			{
				foreach(DomainClassInfo derivedClass in derivedClasses)
				{
					// Abstract descendants are included here too, unlike the element table, since
					// no instance is created for a moniker.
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
			// Only records an error in the context and writes nothing to the writer.
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "GeneralizationLink");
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
			// namespace.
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
					// The version is written with four components, for example 1.0.0.0.
					writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
				}
			}
			// Attributes must be written before any child element, or XmlWriter rejects them.
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// now write data for the elements which are chidren of this element
			if(!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			// Closes the element even after a failure so the output stays well-formed.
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
			// Any other element type becomes null here and is passed on unchanged.
			GeneralizationLink linkInstance = element as GeneralizationLink;
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(linkInstance);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				// The qualified name is taken from the embedding element, since the link has none
				// of its own.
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
			GeneralizationLink linkInstance = element as GeneralizationLink;
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(linkInstance);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				// The qualifier comes from the embedding element, so it follows the link's parent.
				return serializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}
		#endregion
	}
}
