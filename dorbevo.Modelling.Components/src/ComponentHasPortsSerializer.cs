namespace dorbevo.Modelling.Components
{
	using System;
	using System.ComponentModel;
	using System.Xml;
	using System.Collections.Generic;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Provides methods to read, write, and create instances of
	/// the ComponentHasPorts relationship in XML format.
	/// </summary>
	/// <remarks>This serializer by default uses the same XML tag names as the
	/// corresponding classes. You can specify different xml tag names via
	/// <see cref="DomainXmlSerializationBehaviorAttribute"/> attribute on the domain
	/// relationship.</remarks>
	/// <seealso cref="ComponentsDesignerSerializationBehavior"/>
	public class ComponentHasPortsSerializer : DomainRelationshipXmlSerializer
	{
		#region Fields
		/// <summary>Hashtable of all derived classes by XML tag name.</summary>
		Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>Hashtable of all derived classes of their monikers by XML tag name.</summary>
		Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion
		#region Constructors
		/// <summary>Overridden. See <see cref="Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer"/>.</summary>
		public ComponentHasPortsSerializer()
		{
		}
		#endregion
		#region Methods
 		#region Read/Write
		/// <summary>
		/// Overridden. See <see cref="DomainRelationshipXmlSerializer.XmlTagName"/>.
		/// </summary>
		public override string XmlTagName 
		{
			// The debugger steps over this getter.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "componentHasPorts"; }
		}

		/// <summary>
		/// Overridden. See <see cref="DomainRelationshipXmlSerializer.MonikerTagName"/>.
		/// </summary>
		public override string MonikerTagName 
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return String.Empty; }
		}

		/// <summary>
		/// Overridden. See <see cref="DomainRelationshipXmlSerializer.MonikerAttributeName"/>.
		/// </summary>
		public override string MonikerAttributeName 
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return String.Empty; }
		}

		/// <summary>
		/// Overridden. See <see cref="Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer"/>.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// All three arguments are required; the checks run before any reading so a null fails
			// at once without moving the reader.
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

			// Read the properties that are serialized as attributes.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Once reading the attributes has failed, nothing inside the element is read; the
			// final Skip still moves past it.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Move into the first child element of this relationship, if any.
					SerializationUtilities.SkipToFirstChild(reader);

					// Read the nested target role player.
					ReadTargetRolePlayer(serializationContext, element, reader);

					// Deserialize the child elements:
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// ReadElements may leave the reader on an element it did not consume;
							// skipping it after reporting keeps the loop moving and stops one
							// stray element from blocking the rest.
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty relationship element cannot hold the nested port, so the link is
					// reported as dangling and no target role player is set.
					ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ComponentHasPorts");
				}
			}
			// Always runs, even after a failure or an empty element, so the reader ends up past
			// this relationship's element and the caller can carry on with the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the nested target role player.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// These checks repeat those in Read because subclasses may call this method directly.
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
				
			ModelElement targetRolePlayerElement = null;
			// The port is always read with the ComponentPort serializer first; TryCreateInstance
			// also accepts tags of derived port classes.
			DomainClassXmlSerializer targetRolePlayerXmlSerializer = serializationContext.Directory.GetSerializer(ComponentPort.DomainClassId);
			while (!serializationContext.Result.Failed &&
					!reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Try to create the target role player.
				targetRolePlayerElement = targetRolePlayerXmlSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				// Only the first element the port serializer accepts becomes the target; the break
				// stops a second port from being attached to the same link.
				if (targetRolePlayerElement != null)
				{
					// Add it into the container.				
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ComponentHasPorts.PortDomainRoleId, targetRolePlayerElement);

					// The serializer is looked up from the created element's actual class rather
					// than reusing the ComponentPort one, so a derived port class reads its own
					// properties.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetRolePlayerElement.GetDomainClass().Id);
					// Deserialize.
					serializer.Read(serializationContext, targetRolePlayerElement, reader);
					
					// Done.
					break;
				}
				else
				{
					// The element is not a valid child
					ComponentsDesignerSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					// Skipping the unrecognised element is what lets this loop move forward;
					// without it the reader stays on the same node and the loop never ends.
					SerializationUtilities.Skip(reader);
				}
			}
			// Still null here means no child element was accepted, either because there was none
			// or every one was skipped, so the link has no port.
			if (targetRolePlayerElement == null)
			{
				// We have no child.
				ComponentsDesignerSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ComponentHasPorts");
			}
		}

		/// <summary>
		/// Reads the properties that are serialized as attributes. Optionally overridden by clients.
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Reads child elements if any. Optionally overridden by clients.
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Checks whether the current element can be deserialized given the context and returns an instance of the new element
		/// with its containing partition set.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader positioned at the start of a potential xml element.</param>
		/// <param name="partition">The partition new element will be created in.</param>
		/// <returns>An instance of this serializer's domain class, or null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Arguments are checked here, so InternalTryCreateInstance assumes they are not null.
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
		/// Checks whether the current element can be deserialized given the context and returns 
		/// an instance of a derived class of the new element with its containing partition set.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader positioned at the start of a potential xml element.</param>
		/// <param name="partition">The partition new element will be created in.</param>
		/// <returns>An instance of a derived domain class of this serializer's domain class, or null.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Same checks as TryCreateInstance; the result is cast to ElementLink and is null for
			// anything else.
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
		/// Internal method to try creating an instance of this class or a derived class.
		/// </summary>
		ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			// Returns null without touching the reader when a failure is already recorded, at end
			// of input, or when the reader is not on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string xmlTagName = reader.LocalName;
				// The tag must match exactly under the current culture; derivedTypesOnly forces
				// the lookup among subclasses even when the tag names this class.
				if (!derivedTypesOnly && String.Compare(xmlTagName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Initialize hashtable of derived classes if necessary
					if (derivedClasses == null)
					{
						// The table is built once, on first use, and kept for the life of this
						// serializer instance, so derived classes registered later are not seen.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					// Lookup XML tag name in hashtable of derived classes
					DomainClassInfo derivedClassInfo = null;
					// A tag not found in the table leaves the result null, which callers treat as
					// "not an element of this relationship".
					if (derivedClasses.TryGetValue(xmlTagName, out derivedClassInfo) && derivedClassInfo != null)
					{
						ComponentHasPortsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ComponentHasPortsSerializer;
						// The derived class's own serializer creates the element, so the instance
						// has the derived link type and its own role setup.
						element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Overridden. See <see cref="Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer"/>.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The link is created in the same partition as the element being read.
			// Both roles start as placeholders because neither role player exists yet; the port is
			// set in ReadTargetRolePlayer and the component side is left to the caller.
			RoleAssignment[] placeholders = new RoleAssignment[2];
			placeholders[0] = RoleAssignment.CreatePlaceholderRoleAssignment(ComponentHasPorts.ComponentDomainRoleId);
			placeholders[1] = RoleAssignment.CreatePlaceholderRoleAssignment(ComponentHasPorts.PortDomainRoleId);
			return new ComponentHasPorts(partition, placeholders);
		}

		/// <summary>
		/// Constructs the hashtable of possible XML tag names and their corresponding DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The topmost domain data directory of all types.</param>
		void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Uses the same current-culture comparison as the direct tag check, so both lookups
			// agree on what counts as a match.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ComponentHasPorts.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants !=null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					Type implementationClass = descendant.ImplementationClass;
					// Abstract classes cannot be instantiated, so their tags are left out of the
					// table.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!String.IsNullOrEmpty(xmlTagName))
							{
								// Add throws if two concrete descendants share a tag name, so tag
								// names must be unique across the hierarchy.
								derivedClasses.Add(xmlTagName, descendant);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Overridden. See <see cref="Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer"/>.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Validate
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
			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string xmlTagName = reader.LocalName;
				if (String.Compare(xmlTagName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// This form always ends in NotSupportedException, because
					// CreateMonikerInstance refuses references for this relationship.
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Initialize hashtable of derived classes of their monikers if necessary
					if (derivedClassMonikers == null)
					{
						// Built lazily and cached the same way as the derived-class table.
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					// Lookup XML tag name in hashtable of derived classes
					DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(xmlTagName, out derivedClassInfo) && derivedClassInfo != null)
					{
						ComponentHasPortsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ComponentHasPortsSerializer;
						moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Overridden. See <see cref="Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer"/>.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Relationship monikers are not supported for this embedding relationship.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs the hashtable of possible XML tag names and their corresponding DomainClassInfo of derived monikers.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The topmost domain data directory of all types.</param>
		void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ComponentHasPorts.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants !=null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						// Descendants without a moniker tag are left out, so only classes that
						// declare a reference form can be found here.
						if (!String.IsNullOrEmpty(monikerTagName))
						{
							derivedClassMonikers.Add(monikerTagName, descendant);
						}
					}
				}
			}
		}

		/// <summary>
		/// Overridden. See <see cref="Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer"/>.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Don't write monikerized element
			ComponentsDesignerSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ComponentHasPorts");
		}

		/// <summary>
		/// Overridden. See <see cref="Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer"/>.
		/// </summary>
		/// <remarks>This serializer by default uses the same XML tag names as the
		/// corresponding classes.</remarks>
		/// <seealso cref="ComponentsDesignerSerializationBehavior"/>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writing this relationship is refused outright; only reading is supported.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Writes properties as attributes. Optionally overridden by clients.
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Writes child elements if any. Optionally overridden by clients.
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
 		#endregion
		#region Qualified name and moniker
		/// <summary>
		/// Overridden. See <see cref="Microsoft.VisualStudio.Modeling.DomainXmlSerializer"/>.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// Validate:
			if (directory == null) 
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null) 
			{
				throw new ArgumentNullException("element");
			}

			// The name is taken from the owning component, so a link and its component always
			// share a qualified name.
			ComponentHasPorts relElement = element as ComponentHasPorts;

			// Get qualified name via the component role player
			ModelElement componentRolePlayer = relElement.Component;
			// A link with no component yet gets an empty name instead of one borrowed from
			// elsewhere.
			if (componentRolePlayer != null)
			{
				DomainClassXmlSerializer playerSerializer = directory.GetSerializer(componentRolePlayer.GetDomainClass().Id);
				return playerSerializer.CalculateQualifiedName(directory, componentRolePlayer);
			}
			// An empty result tells the caller there is no qualified name to use.
			return String.Empty;
		}

		/// <summary>
		/// Overridden. See <see cref="Microsoft.VisualStudio.Modeling.DomainXmlSerializer"/>.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// Validate:
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			ComponentHasPorts relElement = element as ComponentHasPorts;

			// Get moniker qualifier via the component role player
			ModelElement componentRolePlayer = relElement.Component;
			// As with the qualified name, the qualifier comes from the component that owns the
			// port.
			if (componentRolePlayer != null)
			{
				DomainClassXmlSerializer playerSerializer = directory.GetSerializer(componentRolePlayer.GetDomainClass().Id);
				return playerSerializer.GetMonikerQualifier(directory, componentRolePlayer);
			}
			// A link with no component yields an empty qualifier.
			return String.Empty;
		}
		#endregion
		#endregion
		#region Properties
		/// <summary>
		/// Overridden. See <see cref="Microsoft.VisualStudio.Modeling.DomainXmlSerializer"/>.
		/// </summary>
		public override bool SerializesId { get { return false; } }

		/// <summary>
		/// Overridden. See <see cref="Microsoft.VisualStudio.Modeling.DomainXmlSerializer"/>.
		/// </summary>
		public override bool UsesFullForm { get { return false; } }
		#endregion
	}
}
