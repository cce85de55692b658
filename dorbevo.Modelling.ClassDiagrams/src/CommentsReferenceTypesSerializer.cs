using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region Serializer classes
	/// <summary>
	/// Serializer class for domain relationship CommentsReferenceTypes.
	/// </summary>
	public class CommentsReferenceTypesSerializer : DomainRelationshipXmlSerializer
	{
		#region Data members
		/// <summary>
		/// A dictionary mapping the XML tags of different derived
		/// classes to the corresponding DomainClassInfo.
		/// This member is initialized the first time it is accessed.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
	
		/// <summary>
		/// A dictionary mapping the Moniker tags of different
		/// derived classes to the corresponding DomainClassInfo.
		/// This member is initialized the first time it is accessed.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion
		
		#region Serializer overrides
		// Methods in this region override methods of DomainRelationshipXmlSerializer.
		/// <summary>
		/// Serializer constructor
		/// </summary>
		public CommentsReferenceTypesSerializer()
			: base()
		{
		}

		/// <summary>
		/// Returns the XML tag name to use for the CommentsReferenceTypes domain relationship.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This tag is matched against reader.LocalName in InternalTryCreateInstance, so
				// changing it breaks reading files already saved with it.
				return "CommentsReferenceTypes";
			}
		}
		
		/// <summary>
		/// Returns the XML tag name to use for the BasicDomainClass of CommentsReferenceTypes.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An empty value means the relationship has no moniker element of its own.
				// Descendants can still be matched through their own moniker tags.
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Returns the XML attribute name to use for monikers of CommentsReferenceTypes.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The moniker attribute name is empty for the same reason: links of this
				// relationship are not written as monikers.
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Reads an instance of the CommentsReferenceTypes domain relationship.
		/// </summary>
		/// <param name="serializationContext">Context to use for serialization.</param>
		/// <param name="element">ModelElement to be deserialized.  The caller guarantees that this will be non-null and that it will be an ElementLink corresponding to this serializer.</param>
		/// <param name="reader">(<see cref="System.Xml.XmlReader"/>) reader to be used to read in the element.  The caller guarantees that this is non-null.</param>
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
			
			// Read properties from the attributes.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			// Once the context has failed, the body is not read. The reader is still skipped past
			// the element below.
			if(!serializationContext.Result.Failed)
			{
				// An empty element cannot hold the child naming the Subject, so the link would
				// have no target.
				if(!reader.IsEmptyElement)
				{
					// Move reader to the first child element.
					SerializationUtilities.SkipToFirstChild(reader);
					
					// If we have one of the two role serializers, 
					// Read the role players, with placeholders in place
					ReadTargetRolePlayer(serializationContext, element, reader);
			
					// Read additional data from elements.
					while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
	
						if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// We're at an invalid node.  Move to the end
							// of this subtree and continue reading.
							ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// A relationship should have at least properties/child elements which specify its
					// role-players.  Hence an empty element is invalid for a relationship.
					ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "CommentsReferenceTypes");
				}
			}
			
			// This runs on every path, including after a failure, so the reader always ends up
			// past this relationship's element and the caller can go on with its next sibling.
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Sets the TargetRolePlayer property of the element to the moniker deserialized from the passed in element.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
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
			Moniker otherRoleMoniker = null;
			DomainClassXmlSerializer otherRoleSerializer = serializationContext.Directory.GetSerializer(ModelType.DomainClassId);
			while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Each child element is offered to the serializer for the linked type's domain
				// class as a possible moniker. The first child that yields a moniker becomes the
				// Subject role player, and every child before it is reported and skipped.
				otherRoleMoniker = otherRoleSerializer.TryCreateMonikerInstance(serializationContext, reader, ((CommentsReferenceTypes)element).Comment, CommentsReferenceTypes.DomainClassId, element.Partition);
				if(otherRoleMoniker != null)
				{
					// Only the Subject role is set from a moniker here. The Comment role keeps the
					// placeholder given in CreateInstance and is filled by the code that reads the
					// comment owning this link.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, CommentsReferenceTypes.SubjectDomainRoleId, otherRoleMoniker);
			
					// Finished reading the role player.
					SerializationUtilities.Skip(reader);
					break;
				}
				// We're at an invalid node.  Move to the end
				// of this subtree and continue reading.
				ClassDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			// This is reached with a null moniker when no child matched, and also when a failed
			// context stopped the loop early. Both cases are reported as a dangling relationship.
			if(otherRoleMoniker == null)
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "CommentsReferenceTypes");
			}
		}
		
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		
		/// <summary>
		/// Create an element with the specified parent from the passed in data.
		/// </summary>
		/// <param name="serializationContext">(<see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/>) context to use for serialization</param>
		/// <param name="reader">(<see cref="System.Xml.XmlReader"/>) reader to be used to read in the element.  The caller guarantees that this is non-null.</param>
		/// <param name="partition">Partition in which the element is to be created.</param>
		/// <returns>Newly created element (must be of type ModelElement, may not be null)</returns>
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

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Create an element with the specified parent from the passed in data.
		/// </summary>
		/// <param name="serializationContext">(<see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/>) context to use for serialization</param>
		/// <param name="reader">(<see cref="System.Xml.XmlReader"/>) reader to be used to read in the element.  The caller guarantees that this is non-null.</param>
		/// <param name="partition">Partition in which the element is to be created.</param>
		/// <returns>Newly created element (must be of type ElementLink, may not be null)</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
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
			
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		
		/// <summary>
		/// Create an element with the specified parent from the passed in data.
		/// </summary>
		/// <param name="serializationContext">(<see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/>) context to use for serialization</param>
		/// <param name="reader">(<see cref="System.Xml.XmlReader"/>) reader to be used to read in the element.  The caller guarantees that this is non-null.</param>
		/// <param name="partition">Partition in which the element is to be created.</param>
		/// <param name="derivedTypesOnly">true, if only derived types may be created</param>
		/// <returns>Newly created element (may not be null)</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement createdElement = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				
				// The exact tag creates this relationship itself. Any other tag, or a request for
				// derived types only, is resolved through the lookup table of concrete
				// descendants.
				if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					createdElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Build a dictionary mapping XML tags to DomainClassInfo instances in the model
					// if it hasn't been created yet. This is the first time we're trying
					// to create a derived class instance, so build the dictionary now.
					if (this.derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DomainClassInfo relDomainClass = null;
					// A tag missing from the table leaves the result null. The caller then treats
					// the element as not belonging to this serializer.
					if (this.derivedClasses.TryGetValue(localName, out relDomainClass) && relDomainClass != null)
					{
						// The descendant's serializer is expected to derive from this class. If it
						// does not, the "as" cast gives null and the next line throws.
						CommentsReferenceTypesSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClass.Id) as CommentsReferenceTypesSerializer;
						createdElement = relSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			
			return createdElement;
		}
		
		/// <summary>
		/// Create an instance of the domain relationship CommentsReferenceTypes.
		/// </summary>
		/// <param name="serializationContext">Context to use for serialization.</param>
		/// <param name="reader">(<see cref="System.Xml.XmlReader"/>) reader to be used to read in the element.  The caller guarantees that this is non-null.</param>
		/// <param name="partition">Partition in which this element is to be created.</param>
		/// <returns>Newly deserialized element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders, so the link can exist before either end is
			// resolved. Read fills the Subject later.
			RoleAssignment[] roleAssignmentsLocal = new RoleAssignment[]
			{
				RoleAssignment.CreatePlaceholderRoleAssignment(CommentsReferenceTypes.CommentDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(CommentsReferenceTypes.SubjectDomainRoleId),
			};
			return new CommentsReferenceTypes(partition, roleAssignmentsLocal);
		}
		
		/// <summary>
		/// Construct the dictionary mapping XML tags to DomainClassInfo instances
		/// in the model.
		/// </summary>
		/// <param name="serializationContext">Context to use for serialization.</param>
		/// <param name="domainDataDirectory">Store data directory.  Clients are allowed to assume only that it is non-null.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tag matching is culture-sensitive here, which matches the string.Compare call in
			// InternalTryCreateInstance.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
					
			DomainClassInfo relDomainClass = domainDataDirectory.GetDomainClass(CommentsReferenceTypes.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = relDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					// skip abstract classes
					Type classType = derivedDomainClass.ImplementationClass;
					// Abstract classes are skipped because they cannot be created from a tag.
					if (!classType.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						
						if (derivedSerializer != null)
						{
							string localName = derivedSerializer.XmlTagName;
							
							// Descendants with an empty tag are left out, so they can never be
							// matched by name.
							if (!string.IsNullOrEmpty(localName))
							{
								// Add throws if two concrete descendants use the same tag.
								derivedClasses.Add(localName, derivedDomainClass);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Create an instance of the BasicDomainClass of CommentsReferenceTypes.
		/// </summary>
		/// <param name="serializationContext"> Context to use for serialization.</param>
		/// <param name="reader"> (<see cref="System.Xml.XmlReader"/>) reader to be used to read in the element.  The caller guarantees that this is non-null.</param>
		/// <param name="sourceRolePlayer">Element on an edge with a specified Moniker.</param>
		/// <param name="relDomainClassId">Id of the relationship whose role-player is to be created.</param>
		/// <param name="partition">Partition in which the element is to be created.</param>
		/// <returns>Newly deserialized element.</returns>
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
			Moniker createdMoniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// MonikerTagName is empty for this relationship, so this branch matches only an
				// element whose local name compares equal to the empty string. Matching tags
				// otherwise go through the descendants' moniker tags.
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					createdMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Build a dictionary mapping moniker XML tags to 
					// DomainClassInfo instances in the model if
					// it hasn't been created yet. This is the first time 
					// someone is trying to create a derived class 
					// instance, so build the dictionary now.
					if (this.derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
	
					DomainClassInfo relDomainClass = null;
					// Only descendants that declare a non-empty moniker tag appear in this table.
					// An unknown tag returns null.
					if (this.derivedClassMonikers.TryGetValue(localName, out relDomainClass) &&
					    relDomainClass != null)
					{
						CommentsReferenceTypesSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClass.Id) as CommentsReferenceTypesSerializer;
						createdMoniker = relSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return createdMoniker;
		}
		
		/// <summary>
		/// Create an instance of the BasicDomainClass of CommentsReferenceTypes.
		/// </summary>
		/// <param name="serializationContext">Context to use for serialization.</param>
		/// <param name="reader">(<see cref="System.Xml.XmlReader"/>) reader to be used to read in the element.  The caller guarantees that this is non-null.</param>
		/// <param name="sourceRolePlayer">Element on an edge with a specified Moniker.</param>
		/// <param name="relDomainClassId">Id of the relationship whose role-player is to be created.</param>
		/// <param name="partition">Partition in which the element is to be created.</param>
		/// <returns>Newly deserialized element.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// There is no BasicDomainClass for CommentsReferenceTypes.
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Construct the dictionary mapping Moniker XML tags to DomainClassInfo instances
		/// in the model.
		/// </summary>
		/// <param name="serializationContext">Context to use for serialization.</param>
		/// <param name="domainDataDirectory">Store data directory.  Clients are allowed to assume only that it is non-null.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
					
			DomainClassInfo basicDomainClass = domainDataDirectory.GetDomainClass(CommentsReferenceTypes.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = basicDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					
					if (derivedSerializer != null)
					{
						string monikerTag = derivedSerializer.MonikerTagName;
						
						if (!string.IsNullOrEmpty(monikerTag))
						{
							// Add throws if two descendants share a moniker tag. Unlike the
							// element table, abstract classes are not filtered out here.
							derivedClassMonikers.Add(monikerTag, derivedDomainClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes out a xml moniker for an element that appears on an edge and has a specified Moniker.
		/// </summary>
		/// <param name="serializationContext">Context to use for serialization.</param>
		/// <param name="element">The element whose xml moniker is to be written.</param>
		/// <param name="writer"> (<see cref="System.Xml.XmlWriter"/>) Moniker xml will be written using this.</param>
		/// <param name="sourceRolePlayer">The element that plays the role which refers to <paramref>element</paramref>.</param>
		/// <param name="relSerializer">The serializer being used for the relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// This reports an error through the context instead of throwing, so a save can go on
			// and collect further messages.
			ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "CommentsReferenceTypes");
		}

		/// <summary>
		/// Write out the element in placeholder form.
		/// </summary>
		/// <param name="serializationContext"> Context to use for serialization.</param>
		/// <param name="element">ModelElement to be serialized.  The caller guarantees that this will be non-null and that it will be an ElementLink corresponding to this serializer.</param>
		/// <param name="writer"> (<see cref="System.Xml.XmlWriter"/>) Xml is written using this. The caller guarantees that this is non-null.</param>
		/// <param name="rootElementSettings">Specifies how the root XML element should be generated</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// This relationship is not written by this serializer as a standalone element.
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Writes out all properties to the serialization context as attributes of xml elements.
		/// </summary>
		/// <param name="serializationContext">Context to use for serialization.</param>
		/// <param name="element">ModelElement to be serialized.  The caller guarantees that this will be non-null and that it will be an ElementLink corresponding to this serializer.</param>
		/// <param name="writer"> (<see cref="System.Xml.XmlWriter"/>) Xml is written using this. The caller guarantees that this is non-null.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Write out all properties which require denormalization (read values from other model elements)
		/// to the provided XmlWriter in the format specified.
		/// </summary>
		/// <param name="serializationContext">(<see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/>) context to use for serialization during save</param>
		/// <param name="element">(ModelElement) element to write</param>
		/// <param name="writer">(<see cref="System.Xml.XmlWriter"/>) writer to be used to persist the element</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Generates a fully qualified name for this instance which will then be written to the XML file.
		/// </summary>
		/// <param name="directory">Serialization directory which should be used when discovering role
		/// players for this instance.</param>
		/// <param name="element">ModelElement being serialized.  Caller guarantees non-null.</param>
		/// <returns>(string) The qualifier to be used when contructing names for children.  Will be a non-null string.</returns>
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
			// A non-CommentsReferenceTypes element makes the "as" cast null and the next line
			// throws NullReferenceException.
			CommentsReferenceTypes link = element as CommentsReferenceTypes;
			// The qualified name is borrowed from the Comment end, so the link is named within its
			// comment's scope. With no comment the result is empty.
			ModelElement otherEndElement = link.Comment;
			if (otherEndElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(otherEndElement.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, otherEndElement);
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Generates the qualifier for this instance which will then be written to the XML file.
		/// </summary>
		/// <param name="directory">Serialization directory which should be used when discovering role
		/// players for this instance.</param>
		/// <param name="element">ModelElement being serialized.  Caller guarantees non-null.</param>
		/// <returns>(string) The qualifier to be used when contructing names for children.  Will be a string or string.Empty.</returns>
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
			
			CommentsReferenceTypes link = element as CommentsReferenceTypes;
			// The link takes its qualifier from the Comment end, matching CalculateQualifiedName.
			ModelElement otherEndElement = link.Comment;
			if (otherEndElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(otherEndElement.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, otherEndElement);
			}
			return string.Empty;
		}

		/// <summary>
		/// Resolves moniker string to a moniker.
		/// </summary>
		/// <param name="serializationContext">Context to use for serialization.</param>
		/// <param name="sourceElement">This element has a reference to another element through a moniker.</param>
		/// <param name="domainClassId">Id of the domain class of the reference. This is always specified.</param>
		/// <param name="monikerString">The string that defines a moniker.  Caller guarantees non-nullity or non-emptiness of this string.</param>
		/// <param name="store"> Store in which the moniker is to be created. Caller guarantees non-nullity of this value.</param>
		/// <returns>
		/// (<see cref="Microsoft.VisualStudio.Modeling.Moniker"/>)
		/// Unique resolved moniker.  May be null if the moniker could not be resolved.</returns>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			// An empty string is rejected with the same exception type as null.
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new ArgumentNullException("monikerString");
			}
			if(store == null)
			{
				throw new ArgumentNullException("store");
			}
			
			MonikerKey monikerKey = null;
			// A fully qualified string is used as-is; any other string is treated as a fragment
			// relative to the source element and gets the source's qualifier prepended, mirroring
			// how SerializeReference shortens it on save.
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				monikerKey = new MonikerKey(monikerString, CommentsReferenceTypes.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer parentSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string parentQualifier = parentSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// For example, qualifier "A/B" and fragment "C" produce the key "A/B/C". An empty
				// qualifier yields "/C".
				monikerKey = new MonikerKey(string.Format(CultureInfo.CurrentCulture, "{0}/{1}", new object[] { parentQualifier, monikerString }), CommentsReferenceTypes.DomainClassId, domainClassId, store);
			}

			return new Moniker(monikerKey, store);
		}

		/// <summary>
		/// Create the string that will be saved for this reference (which may be a fragment of the
		/// final reference).
		/// </summary>
		/// <param name="serializationContext">Context to use for serialization.</param>
		/// <param name="sourceElement">Source element in the reference relationship.</param>
		/// <param name="targetElement">Target element in the reference relationship.</param>
		/// <returns>String representing the serialied reference.</returns>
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
			
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			string serializedReference = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			
			// If the names of source and target are sufficiently closely related, then we may use a shortened version
			// for serialization.
			string targetQualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			// An empty target qualifier means the target is not nested, so its full name is always
			// written.
			if(!string.IsNullOrEmpty(targetQualifier))
			{
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				if(string.Compare(targetQualifier, sourceQualifier, StringComparison.CurrentCulture) == 0)
				{
					// When source and target share a qualifier, the qualifier plus its "/"
					// separator is cut off, e.g. qualifier "A/B" and name "A/B/C" give "C". This
					// assumes the qualified name starts with the qualifier followed by one
					// separator; a name no longer than the qualifier would make Substring throw.
					string potentialFragment = serializedReference.Substring(targetQualifier.Length + 1);
					// The shortened form is kept only if it no longer looks fully qualified,
					// because a fragment that does would be read back as a complete name instead
					// of being prefixed with the source qualifier.
					if(!SimpleMonikerResolver.IsFullyQualified(potentialFragment))
					{
						serializedReference = potentialFragment;
					}
				}
			}
			return serializedReference;
		}
		#endregion
		
		#region Serializer Properties.
		// Methods in this region override properties of DomainRelationshipXmlSerializer.

		/// <summary>
		/// Indicates whether an Xml element will be generated when a parent containment role
		/// in another serialization fragment saves out an id-based reference with which this
		/// serializer is associated on its DomainRelationshipId.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// Returning false means no element is produced for id-based references to this
				// relationship.
				return false;
			}
		}
		
		/// <summary>
		/// Indicates that an element is fully qualified unless it lives along the spine of you containment
		/// parents.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// Returning false means the full form is not forced for references to this
				// relationship.
				return false;
			}
		}
	
		#endregion
	}
	#endregion // Serializer Classes

}
