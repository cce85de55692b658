using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Globalization;
using System.Diagnostics;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Domain-specific serializer class for Include.
	/// 
	/// This class is the default serializer. The developer implements a class that derives
	/// from this class, and it is the derived class that is registered in the 
	/// UseCaseSerializationBehavior.
	/// </summary>
	public class IncludeSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Lookup table from Xml tag name to derived domain class.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Lookup table from moniker tag name to derived domain class.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		public IncludeSerializer()
		{
		}
		
		#endregion
		
		#region Overriden and Abstract Methods and Properties
		
		/// <summary>
		/// The XmlTagName of the XML element that represents the domain class 
		/// instance.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "include"; }
		}
		
		/// <summary>
		/// The end of the XmlTagName of the XML element that represents the domain class 
		/// instance when it is represented as a moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// The XmlTagName of the XML attribute that holds the moniker that represents the domain class 
		/// instance when it is represented as a moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Read an instance of Include from the serialized stream
		/// </summary>
		/// <param name="serializationContext">SerializationManager context in which the current deserialization
		/// is taking place.</param>
		/// <param name="element">Include to be read</param>
		/// <param name="reader">XmlReader to be read from</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// These checks throw before any reading, so a null argument never moves the reader.
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (element == null) { throw new ArgumentNullException("element"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			
			// Read the complex properties for this instance
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Child elements are read only if attribute reading has not already failed. The
			// closing Skip below still runs in either case, so the reader always moves past this
			// element.
			if (!(serializationContext.Result.Failed))
			{
				// Skip ExtendedEnd.  The reader is now positioned at the first element child.
				// We have verified that it is safe to call reader.Read() since previously we saw
				// that: reader.IsEmptyElement == false

				// Make sure the reader returns a valid child element corresponding to the target role
				// of the model element we are writing
				if (!reader.IsEmptyElement)
				{
					// The reader has to be on the first child before the target role player is
					// read. The target reference is expected to come before any other subelement.
					SerializationUtilities.SkipToFirstChild(reader);
					ReadTargetRolePlayer(serializationContext, element, reader);

					// Once the target is read, the remaining children go to ReadElements. Any
					// element ReadElements leaves unread is reported as unexpected and skipped, so
					// the loop keeps moving forward and ends when it reaches the end tag or an
					// earlier failure.
					while (!(serializationContext.Result.Failed) && (!reader.EOF && reader.NodeType == XmlNodeType.Element))
					{
						// Read any complex subelements for this instance
						ReadElements(serializationContext, element, reader);

						if (!(serializationContext.Result.Failed) && (!reader.EOF && reader.NodeType == XmlNodeType.Element))
						{
							// Current element is not a valid subelement.  Skip it and move on.
							UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
					
				}
				else
				{
					// An empty <include/> element has no child to name the included use case, so
					// the link is reported as dangling rather than read.
					UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Include"); ;
				}
			}

			// Skip to the close tag for the relationship
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read the target role player, set it on the ElementLink passed in 
		/// as an argument.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="reader"></param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (element == null) { throw new ArgumentNullException("element"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			
			Moniker targetRolePlayerMoniker = null;
			// One UseCase serializer is fetched here and reused for every candidate child element.
			DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(UseCase.DomainClassId);
			
			// Children that cannot be read as a use-case reference are reported and skipped one at
			// a time. The first one that yields a moniker ends the search.
			while (!(serializationContext.Result.Failed) && (!reader.EOF && reader.NodeType == XmlNodeType.Element))
			{
				// The reader's current child element is offered to the UseCase serializer as a
				// reference to the included use case. The Including role player is passed as the
				// source, so relative names resolve against it. This means Including must already
				// be set when this runs.
				targetRolePlayerMoniker = targetRolePlayerSerializer.TryCreateMonikerInstance(serializationContext, reader, ((Include)element).Including, Include.DomainClassId, element.Partition);
				if(targetRolePlayerMoniker != null)
				{
					// Only a moniker is recorded for the Included role here. The link points at
					// the real UseCase only once the moniker is resolved later.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Include.IncludedDomainRoleId, targetRolePlayerMoniker);
					// After a match, the reference element is skipped and the loop ends. Any later
					// children are left for ReadElements in Read.
					SerializationUtilities.Skip(reader);
					break;
				}
				
				// Current element is not a valid target role player.  Skip it and move on.
				UseCasesSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			// The link is reported as dangling when no child gave a moniker, which includes the
			// case where there were no element children at all.
			if (targetRolePlayerMoniker == null)
			{
				UseCasesSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Include");
			}
		}
			
		/// <summary>
		/// Read any properties that are to be found on the XmlElement attributes
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">Model Element</param>
		/// <param name="reader">Xml Reader</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Read any complex properties that are to be found as subelements of the model element tag
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">Model Element</param>
		/// <param name="reader">Xml Reader</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Attempts to create a ModelElement instance of the domain class handled by this serializer from the passed in Xml reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="XmlReader"/> from which the monikerized reference to a model element instance is deserialized.</param>
		/// <param name="partition">The <see cref="Partition"/> in which model element is to be created.</param>
		/// <returns>The newly created model element, or null if you do not want to create a model element.</returns>
		/// <exception cref="ArgumentNullException">If serializationContext, reader, or partition are null.</exception>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Attempts to create a ElementLink instance of the domain class handled by this serializer from the passed in Xml reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="XmlReader"/> from which the monikerized reference to a element link instance is deserialized.</param>
		/// <param name="partition">The <see cref="Partition"/> in which element link is to be created.</param>
		/// <returns>The newly created element link, or null if you do not want to create a element link.</returns>
		/// <exception cref="ArgumentNullException">If serializationContext, reader, or partition are null.</exception>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Internally creates an instance of this domain class if the passed in argument is false, else it
		/// creates an instance of a derived domain class.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The xml reader.</param>
		/// <param name="partition">The partition.</param>
		/// <param name="derivedTypesOnly">If false, create the 'base' class instance when the tag matches, otherwise only its derived classes are considered</param>
		/// <returns>Created model element otherwise null.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, Boolean derivedTypesOnly)
		{
			// Stays null when the context has already failed, when the reader is not on an
			// element, or when the tag name is not recognised.
			ModelElement createdElement = null;
						
			// If the current position is invalid or we are at the end of a file return null
			if(!(serializationContext.Result.Failed) && (!reader.EOF && reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;

				// Compare the Xml element name against the handled Xml tag name, the handled Xml tag
				// name for moniker or the names of the serializers of the descendant classes of this
				// class. If a derivedTypeOnly, skip the compare cause this class isn't one the 
				// derived of anyone :)
				if (false == derivedTypesOnly && 
					0 == String.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture))
				{
					createdElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The derived-class table is built lazily on first use and then kept for the
					// life of this serializer. It is never rebuilt, so domain classes or
					// serializers registered later are not seen.
					if (null == this.derivedClasses)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClass = null;
					// A tag name that matches no derived class leaves createdElement null, and the
					// caller treats the element as something other than an Include.
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) &&
						null != derivedClass)
					{
						// The derived class is created through the serializer registered for it,
						// cast to IncludeSerializer. This assumes every such serializer derives
						// from this class.
						IncludeSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as IncludeSerializer;
						// This should always return an actual instance.
						createdElement = relationshipSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return createdElement;
		}

		/// <summary>
		/// Create an instance of this class.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">xml reader</param>
		/// <param name="partition">partition</param>
		/// <returns>ModelElement</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both role players start as placeholders. The Included end is filled in from the
			// moniker in ReadTargetRolePlayer, and the Including end is set by the caller.
			return new Include(partition, new RoleAssignment[]
			{
				RoleAssignment.CreatePlaceholderRoleAssignment(Include.IncludingDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(Include.IncludedDomainRoleId)
			});
		}
		
		/// <summary>
		/// Construct the lookup table for the derived classes.
		/// It needs to initialize this object variable:
		/// derivedClasses.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="domainDataDirectory">domain data directory</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tag lookups use a current-culture comparer, which matches the String.Compare calls
			// that test this class's own tag.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Include.DomainClassId);

			// See if this domain class has any derived classes
			ReadOnlyCollection<DomainClassInfo> derivedClasses = domainClass.AllDescendants;
			if (null != derivedClasses)
			{
				// For every derived class.
				Type implementationClass = null;
				DomainClassXmlSerializer serializer = null;
				String xmlTagName = null;

				foreach(DomainClassInfo derivedClass in derivedClasses)
				{
					// Derived classes need to have their own implementation;
					// the class should not be abstract or serializer shouldn't
					// be null and xmlElement name should not be null or empty.
					implementationClass = derivedClass.ImplementationClass; 
					
					// A derived class goes into the table only if it is concrete, has a registered
					// serializer, and that serializer has a non-empty tag name. Add throws if two
					// derived serializers report the same tag.
					if (false == implementationClass.IsAbstract &&
						null != (serializer = serializationContext.Directory.GetSerializer(derivedClass.Id)) &&
						false == string.IsNullOrEmpty((xmlTagName = serializer.XmlTagName)))
					{
						this.derivedClasses.Add(xmlTagName, derivedClass);
					}
				}
			}		
		}
		
		
		/// <summary>
		/// Attempts to create a Moniker instance of the domain class handled by this serializer from the passed in Xml reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="XmlReader"/> from which the monikerized reference to a model element instance is deserialized.</param>
		/// <param name="sourceRolePlayer">The <see cref="ModelElement"/> that would play the source role in the relationship this serializer handles.</param>
		/// <param name="relDomainClassId">The <see cref="Guid"/> of the relationship.</param>
		/// <param name="partition">The <see cref="Partition"/> in which the moniker is to be created.</param>
		/// <returns>The newly created moniker, or null if you do not want to create a moniker.</returns>
		/// <exception cref="ArgumentNullException">If serializationContext, reader, sourceRolePlayer, or partition are null.</exception>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new ArgumentNullException("reader"); }
			if (sourceRolePlayer == null) { throw new ArgumentNullException("sourceRolePlayer"); }
			if (partition == null) { throw new ArgumentNullException("partition"); }

			// Assign null to returned value
			Moniker monikerInstance = null;

			// Returns null without touching the reader when reading has already failed or the
			// reader is not on an element. Callers such as ReadTargetRolePlayer handle the
			// skipping themselves.
			if(!(serializationContext.Result.Failed) && (!reader.EOF && reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;

				// Compare the Xml element name against the handled Xml tag name for moniker
				// or the names of moniker serializers for the descendant classes of this
				// class
				if(0 == String.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture))
				{
					monikerInstance = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// This table is built lazily and kept, the same way as the derived-class
					// table.
					if (null == this.derivedClassMonikers)
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClass = null;
					// Only derived classes whose serializers declare a non-empty moniker tag are
					// registered here, so such a tag is resolved through that derived serializer.
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) &&
						null != derivedClass)
					{
						IncludeSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as IncludeSerializer;
						// This should always return an actual instance.
						monikerInstance = relationshipSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			
			// Return the moniker instance
			return monikerInstance;
		}

		/// <summary>
		/// Create an instance of a moniker
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">xml reader</param>
		/// <param name="sourceRolePlayer">The model element that will play the source role</param>
		/// <param name="relDomainClassId">Relationship id</param>
		/// <param name="partition">Partition</param>
		/// <returns>Moniker</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new System.NotSupportedException();
		}
		
		
		/// <summary>
		/// Construct the lookup table for the derived class monikers.
		/// It needs to initialize this object variable:
		/// derivedClassMonikers.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="domainDataDirectory">domain data directory</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Include.DomainClassId);

			// See if this domain class has any derived classes
			ReadOnlyCollection<DomainClassInfo> derivedClasses = domainClass.AllDescendants;
			if (null != derivedClasses)
			{
				// For every derived class.
				DomainClassXmlSerializer serializer = null;
				String xmlTagName = null;

				foreach(DomainClassInfo derivedClass in derivedClasses)
				{
					// Unlike the element-tag table, abstract derived classes are not excluded
					// here. A moniker only refers to an element and does not create one. Duplicate
					// moniker tags make Add throw.
					if (null != (serializer = serializationContext.Directory.GetSerializer(derivedClass.Id)) &&
						false == string.IsNullOrEmpty((xmlTagName = serializer.MonikerTagName)))
					{
						this.derivedClassMonikers.Add(xmlTagName, derivedClass);
					}
				}
			}		
		}
		
		/// <summary>
		/// Serializes an instance of the relationship in Xml to a moniker form
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which serialization is taking place.</param>
		/// <param name="element">Element class instance handled by this serializer</param>
		/// <param name="writer"><see cref="XmlWriter"/> to which the element is to be serialized</param>
		/// <param name="sourceRolePlayer">The <see cref="ModelElement"/> that plays the source role in this relationship</param>
		/// <param name="relSerializer">The <see cref="DomainRelationshipXmlSerializer"/> that serialized the relationship <see cref="sourceRolePlayer"/> plays the source role in.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Include links cannot be written as references. The attempt is reported through the
			// serialization context instead of throwing, so the rest of the save can go on.
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Include");
		}

		/// <summary>
		/// Serializes an instance of the domain model element to the given Xml writer
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which serialization is taking place.</param>
		/// <param name="element"><see cref="ModelElement"/> to be serialized</param>
		/// <param name="writer"><see cref="XmlWriter"/> to which the element is to be serialized</param>
		/// <param name="rootElementSettings">The settings to use when generating the content for the root element, as determined by a call to GetRootElementSettings() on this serializer.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Include links cannot be written directly. Any attempt to save one this way throws.
			throw new System.NotSupportedException();
		}
	
		/// <summary>
		/// Writes any properties that need to be written on the XmlElement tag.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">Model Element</param>
		/// <param name="writer">Xml Writer</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Writes any properties that need to be written as child elements of the XmlElement tag
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">Model Element</param>
		/// <param name="writer">Xml Writer</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		#endregion
		
        #region Helpers


		/// <summary>
		/// Calculate the qualified name for the argument.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory</param>
		/// <param name="element">Element being serialized.</param>
		/// <returns></returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (null == directory)
			{
				throw new ArgumentNullException("directory");
			}
			if (null == element)
			{
				throw new ArgumentNullException("element");
			}

			// Get the parent element we're requesting the qualified name for.
			Include relationship = element as Include;

			// The qualified name of the link is taken from its Including use case. A link without
			// an Including player gets an empty name.
			ModelElement roleplayer = relationship.Including;
			if (null != roleplayer)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(roleplayer.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, roleplayer);
			}

			// An empty string here means the link has no Including player to take a name from.
			return String.Empty;
		}
		
		/// <summary>
		/// Get the element's moniker qualifier, i.e. the part of the qualified name
		/// specific to the element's qualifier.  GetMonikerQualifier() must be override in
		/// the Custom Serializer for relationships for which we override the UsesFullForm
		/// property to return false.
		/// For elements using the default full form, this method should return String.Empty.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory</param>
		/// <param name="element">Element being serialized.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (null == directory)
			{
				throw new ArgumentNullException("directory");
			}
			if (null == element)
			{
				throw new ArgumentNullException("element");
			}

			Include relationship = element as Include;

			// The qualifier comes from the Including use case's serializer, the same source
			// CalculateQualifiedName uses, so names and qualifiers stay consistent.
			ModelElement roleplayer = relationship.Including;   
			if (null != roleplayer)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(roleplayer.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, roleplayer);
			}

			return String.Empty;
		}

		/// <summary>
		/// Adjusts the monikerString with the sourceElement's qualifier (domain model)
		/// to create a moniker instance.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> containing information relevant to the serialization operation</param>
		/// <param name="sourceElement">Model element that contains the reference.</param>
		/// <param name="domainClassId">The domain class id of the target element.</param>
		/// <param name="monikerString">String to adjust.</param>
		/// <param name="store">Current <see cref="Store"/>.</param>
		/// <returns><see cref="Moniker"/></returns>
		/// <exception cref="ArgumentNullException">If serializationContext, sourceElement, monikerString or store are null.</exception>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			if (null == serializationContext)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (null == sourceElement)
			{
				throw new ArgumentNullException("sourceElement");
			}
			// An empty string is rejected here the same way as null, and is also reported as
			// ArgumentNullException.
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new ArgumentNullException("monikerString");
			}
			if (null == store)
			{
				throw new ArgumentNullException("store");
			}

			MonikerKey key = null;
			// If no namespace specified, use the serializer's qualifier for the element doing the
			// resolution as the qualified name of the referenced element. If a qualifier has been
			// specified in the unresolved moniker, it is assumed to be a fully qualified name.
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				// A fully qualified string is used as it stands. The key still records
				// Include.DomainClassId as the relationship and domainClassId as the target class.
				key = new MonikerKey(monikerString, Include.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer sourceElementSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceElementSerializerQualifier = sourceElementSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// A name that is not fully qualified is taken as relative to the source element's
				// qualifier. For qualifier "q" and monikerString "b", the key string is "q/b".
				// With an empty qualifier the result is "/b".
				key = new MonikerKey(string.Format(CultureInfo.CurrentCulture, "{0}/{1}", sourceElementSerializerQualifier, monikerString), Include.DomainClassId, domainClassId, store);
			}
			return new Moniker(key, store);
		}
		
		/// <summary>
		/// Serializes a reference to another element.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> containing information relevant to the serialization operation</param>
		/// <param name="sourceElement">Model element that contains the reference.</param>
		/// <param name="targetElement">Referenced model element.</param>
		/// <returns>string containing the fully or partially qualified name to use for serializing the moniker form of the target <see cref="ModelElement"/>.</returns>
		/// <exception cref="ArgumentNullException">If serializationContext, sourceElement, or targetElement are null.</exception>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			if (targetElement == null)
			{
				throw new ArgumentNullException("targetElement");
			}

			// Both the name and the qualifier come from the target's own serializer. The qualifier
			// is trimmed below only when it is not empty.
			DomainClassXmlSerializer targetElementSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			string qualifiedName = targetElementSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string targetSerializerQualifier = targetElementSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			if (!string.IsNullOrEmpty(targetSerializerQualifier))
			{
				// If the target element type qualifies monikers in a separate namespace
				// the target's custom serializer adds the namespace to the qualified name.
				// Check to see if we can remove it to make the qualified reference more compact.
				// Do this if the source element uses the same serializer as the target element.
				DomainClassXmlSerializer sourceElementSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceSerializerQualifier = sourceElementSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// The qualifier is dropped only when source and target share the same qualifier.
				// MonikerizeReference puts the source's qualifier back when it reads a name that
				// is not fully qualified.
				if (0 == string.Compare(targetSerializerQualifier, sourceSerializerQualifier, StringComparison.CurrentCulture))
				{
					// The target qualifier and the "/" separator after it are cut from the front
					// of the qualified name, so a name "q/a/b" with qualifier "q" becomes "a/b".
					// This relies on the target's qualified name starting with its own qualifier
					// followed by "/".
					string qualifiedNameMinusQualifier = qualifiedName.Substring(targetSerializerQualifier.Length + "/".Length);
					// The shortened name is used only if it no longer looks fully qualified.
					// Otherwise reading it back through MonikerizeReference would take it as a
					// full name and would not put the source qualifier in front of it.
					if (!SimpleMonikerResolver.IsFullyQualified(qualifiedNameMinusQualifier))
					{
						qualifiedName = qualifiedNameMinusQualifier;
					}
				}
			}

			return qualifiedName;
		}
		

		
		/// <summary>
		///  Whether to serialize ID or not.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// No Id attribute is written or expected for Include links, so they cannot be
				// looked up by id.
				return false;
			}
		}
		
		/// <summary>
		///  Whether to serialize the qualified name in full form or moniker form.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// Returning false means monikers for this relationship are resolved through
				// GetMonikerQualifier rather than in full form.
				return false;
			}
		}
		#endregion
	}
}
