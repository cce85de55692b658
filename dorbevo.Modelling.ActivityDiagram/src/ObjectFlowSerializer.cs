using System;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Runtime.Versioning;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ActivityDiagram
{
	#region ObjectFlowSerializer
	/// <summary>
	/// DomainRelationship XML serializer for ObjectFlow.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("DslModeling", "See DslDefinition.dsl for generator version")]
	public class ObjectFlowSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor ObjectFlowSerializer
		/// <summary>
		/// ObjectFlowSerializer Constructor
		/// </summary>
		public ObjectFlowSerializer()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns the Xml element name used to serialize an element or relationship of type ObjectFlow
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "objectFlow";
			}
		}
		
		/// <summary>
		/// Returns the Xml element name used to serialize monikers for ObjectFlow
		/// </summary>
		/// <remarks>
		/// The Empty string is returned if this class does not support moniker serialization because the class is not serializable.
		/// </remarks>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}
		
		/// <summary>
		/// Returns the Xml element name used to serialize monikers for ObjectFlow
		/// </summary>
		/// <remarks>
		/// The Empty string is returned if this class does not support moniker serialization because the class is not serializable.
		/// </remarks>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}
		#endregion
		
		#region Reading
		/// <summary>
		/// This method is used to read an element from XML.  On entry, the `reader` is positioned on the first XML content node (element, text, cdata, etc)
		/// that is inside the namespace for the DslDefinition and whose local name is the same as the XmlTagName. This is typically
		/// the XmlTagName element itself.
		/// Read should consume the complete sub-tree for the XmlTagName element.  On exit, `reader` should be positioned on the first XML content node
		/// after the one on which the 'Read' was called.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null) { throw new System.ArgumentNullException("serializationContext"); }
			if (element == null) { throw new System.ArgumentNullException("element"); }
			if (reader == null) { throw new System.ArgumentNullException("reader"); }
			// Read properties as attributes.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Skip until we find a child element (we ignore properties that are stored in the element itself, such as extensions).
					SerializationUtilities.SkipToFirstChild(reader);
					ReadTargetRolePlayer(serializationContext, element, reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// Unrecognized element
							// Add a message to the serializationContext and skip over it.
							ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// Dangling relationship
					// Add an error to the serializationContext.
					ActivitySerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ObjectFlow");
				}
			}
			// skip to the first node after the relationship
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the TargetRolePlayer element
		/// Read should consume the complete sub-tree for the TargetRolePlayer element.  On exit, `reader` should be positioned at the first node after the TargetRolePlayer start element.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null) { throw new System.ArgumentNullException("serializationContext"); }
			if (element == null) { throw new System.ArgumentNullException("element"); }
			if (reader == null) { throw new System.ArgumentNullException("reader"); }
			Moniker rolePlayerMoniker = null;
			DomainClassXmlSerializer tagSerializer = serializationContext.Directory.GetSerializer(ObjectFlowElement.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				rolePlayerMoniker = tagSerializer.TryCreateMonikerInstance(serializationContext, reader, ((ObjectFlow)element).ObjectFlowTo, ObjectFlow.DomainClassId, element.Partition);
				if (rolePlayerMoniker != null)
				{
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, ObjectFlow.ObjectFlowFromDomainRoleId, rolePlayerMoniker);
					SerializationUtilities.Skip(reader); // Skip the Moniker element
					break;
				}
				// Add a message to the serializationContext and skip over it.
				ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			
			if (rolePlayerMoniker == null)
			{
				// Dangling relationship
				// Add an error to the serializationContext.
				ActivitySerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ObjectFlow");
			}
		}


		/// <summary>
		/// Reads the properties of ObjectFlow that are serialized as attributes
		/// Read should consume the complete sub-tree for the PropertyName element.  On exit, `reader` should be positioned at the first node after the PropertyName start element.
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		
		/// <summary>
		/// Reads the child elements of TargetRolePlayer element
		/// Read should consume the complete sub-tree for each child of the TargetRolePlayer element.  On exit, `reader` should be positioned at the first node after the TargetRolePlayer end element.
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		#endregion
		
		#region Retrieving objects from XML streams
		/// <summary>
		/// Peek at the next Element in `reader`, and if it matches one of the serializers we know about, return a new instance of that
		/// element's class from `partition`.
		/// It is the serializer's responsibility to restore the position of `reader` to the point at which the method started.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) { throw new System.ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new System.ArgumentNullException("reader"); }
			if (partition == null) { throw new System.ArgumentNullException("partition"); }
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		
		/// <summary>
		/// Peek at the next Element in `reader`, and if it matches one of the serializers we know about, return a new instance of that
		/// element's class from `partition`.
		/// derivedTypesOnly = true if you only want to create instances of derived types, rather than an instance of this particular domain type.
		/// To create an instance for a derived type is used when resolving a moniker where the type must be known.
		/// It is the serializer's responsibility to restore the position of `reader` to the point at which the method started.
		/// </summary>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null) { throw new System.ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new System.ArgumentNullException("reader"); }
			if (partition == null) { throw new System.ArgumentNullException("partition"); }
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				
				if (!derivedTypesOnly && string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Managing derived classes
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(tagName, out derivedClass) && derivedClass != null)
					{
						// Get the serializer for the type that matches 'tagName' and ask it to create an instance.
						ObjectFlowSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectFlowSerializer;
						retVal = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Creates an instance of the element class
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// If we get here, no role references were found at all (the appropriate TryCreateInstance
			// method in RoleSerializer will consume dangling role references even if an element is never
			// returned).  We have to provide RoleAssignments with null elements, and the ElementGroup
			// will throw an exception during deserialization fixup.
			Partition roleRelationshipPartition = partition;
			RoleAssignment[] roleAssignments = new RoleAssignment[] {
				RoleAssignment.CreatePlaceholderRoleAssignment(ObjectFlow.ObjectFlowToDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(ObjectFlow.ObjectFlowFromDomainRoleId),
			};
			return new ObjectFlow(roleRelationshipPartition, roleAssignments);
		}
		#endregion
		
		#region Reading references as Monikers
		/// <summary>
		/// Construct the lookup table of serializers for derived classes
		/// </summary>
		/// <param name="serializationContext">the current serialization serializationContext</param>
		/// <param name="domainDataDirectory">the Domain Data Directory of the partition</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ObjectFlow.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = domainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo descendant in descendants)
				{
					Type type = descendant.ImplementationClass;
					// Classes defined as "IsAbstract=true" do not have domain serializers
					if (!type.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								derivedClasses.Add(tagName, descendant);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Peek at the next Element in `reader`, and if it is a reference to an element for this serializer create a
		/// new Moniker instance.  The Moniker is created regardless of whether the referenced type exists.
		/// It is the serializer's responsibility to restore the position of `reader` to the point at which the method started.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null) { throw new System.ArgumentNullException("serializationContext"); }
			if (reader == null) { throw new System.ArgumentNullException("reader"); }
			if (sourceRolePlayer == null) { throw new System.ArgumentNullException("sourceRolePlayer"); }
			if (partition == null) { throw new System.ArgumentNullException("partition"); }
			
			Moniker retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				
				if (string.Compare(tagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(tagName, out derivedClass) && derivedClass != null)
					{
						// Get the serializer for the type that matches 'tagName' and ask it to create an instance.
						
						ObjectFlowSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectFlowSerializer;
						retVal = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// On entry, the `reader` should be positioned on the first XML content node
		/// that is inside the namespace for the specific serializer and whose local name == "Moniker".
		/// Read should consume the complete sub-tree for the Moniker element.  On exit, `reader` should be positioned on the first XML content node
		/// after the one on which the 'Read' was called.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Construct the lookup table of serializers for derived classes
		/// </summary>
		/// <param name="serializationContext">the current serialization serializationContext</param>
		/// <param name="domainDataDirectory">the Domain Data Directory of the partition</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ObjectFlow.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = domainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo descendant in descendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							derivedClassMonikers.Add(tagName, descendant);
						}
					}
				}
			}
		}
		#endregion
		
		#region Writing
		/// <summary>
		/// Serialize a moniker for an instance of this class
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ObjectFlow");
		}
		
		/// <summary>
		/// Writes the XML form of ObjectFlow.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Argument checking
			if (serializationContext == null) { throw new System.ArgumentNullException("serializationContext"); }
			if (element == null) { throw new System.ArgumentNullException("element"); }
			if (writer == null) { throw new System.ArgumentNullException("writer"); }
			#endregion
			
			// Write the element tag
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
			
			
			// Write the properties
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			
			//-------------------------
			// Write the relationships
			//-------------------------
			ObjectFlow linkedElement = element as ObjectFlow;
			
			// Get the domain serializer for the TargetRolePlayer and ask it to write it out.
			ModelElement targetRolePlayer = linkedElement.ObjectFlowFrom;
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
			serializer.WriteMoniker(serializationContext, targetRolePlayer, writer, linkedElement.ObjectFlowTo, this);
			
			// Write out Child Elements
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			// Close the element tag
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Writes the properties of ObjectFlow that are serialized as attributes
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		
		/// <summary>
		/// Writes the child elements of ObjectFlow that are serialized in monikerized form
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		#endregion
		
		#region Calculating names for references
		/// <summary>
		/// Returns the "qualified name" used when serializing a reference in "full" form.
		/// </summary>
		/// <param name="directory">The directory of serializers</param>
		/// <param name="element">The referent element whose name is to be calculated.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Argument checking
			if (directory == null) { throw new System.ArgumentNullException("directory"); }
			if (element == null) { throw new System.ArgumentNullException("element"); }
			#endregion
			
			ObjectFlow domainRoleElement = element as ObjectFlow;
			ModelElement qualElement = domainRoleElement.ObjectFlowTo;
			if (qualElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(qualElement.GetDomainClass().Id);
				return serializer.CalculateQualifiedName(directory, qualElement);
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Returns the qualifier for an element (may be empty string, but not null) which when present
		/// qualifies the Moniker enough so we can tell whether an element is in the "referenceable space" for some other element.
		/// </summary>
		/// <param name="directory">The directory of serializers</param>
		/// <param name="element">The element whose qualifier is to be calculated.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Argument checking
			if (directory == null) { throw new System.ArgumentNullException("directory"); }
			if (element == null) { throw new System.ArgumentNullException("element"); }
			#endregion
			
			ObjectFlow domainRoleElement = element as ObjectFlow;
			ModelElement qualifyingElement = domainRoleElement.ObjectFlowTo;
			if (qualifyingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(qualifyingElement.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, qualifyingElement);
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Creates a Moniker for `monikerString` in the context of this serializer
		/// N.B. 'monikerString' is not the full moniker used for elements of this serializer type.
		/// This function returns a synthetic moniker suitable for finding instances of this serializer
		/// during processing of a reference.
		/// </summary>
		/// <remarks>
		/// This converts a string -- potentially partially qualified -- to a fully qualified Moniker.
		/// The 'referenceGroupMoniker' provides context used to turn "monikerString" into a fully qualified moniker.
		/// </remarks>
		/// <param name="serializationContext">The context for serialization</param>
		/// <param name="sourceElement">The source [or sink] of  the reference [i.e. the element containing the reference]</param>
		/// <param name="domainClassId">the DomainClassId of the type being referenced, so we can force a class qualifier onto the Moniker if missing</param>
		/// <param name="monikerString">the string representing the moniker, as read out of the file</param>
		/// <param name="store">the store containing the model element hierarchy</param>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			#region Argument checking
			if (serializationContext == null) { throw new System.ArgumentNullException("serializationContext"); }
			if (sourceElement == null) { throw new System.ArgumentNullException("sourceElement"); }
			if (string.IsNullOrEmpty(monikerString)) { throw new System.ArgumentNullException("monikerString"); }
			if (store == null) { throw new System.ArgumentNullException("store"); }
			#endregion
			
			MonikerKey key = null;
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				key = new MonikerKey(monikerString, ObjectFlow.DomainClassId, domainClassId, store);
			}
			else
			{
				// Add in the proper qualifier
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string prefixQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				key = new MonikerKey(string.Format(CultureInfo.CurrentCulture, "{0}/{1}", prefixQualifier, monikerString), ObjectFlow.DomainClassId, domainClassId, store);
			}
			
			return new Moniker(key, store);
		}
		
		/// <summary>
		/// Serializes a reference (role) to an Xml file whose contents represent a root element.
		/// Names returned have the forms: Foo/Bar
		/// </summary>
		/// <param name="serializationContext">The context for serialization</param>
		/// <param name="sourceElement">The source [or sink] of the reference [i.e. the element containing the reference]</param>
		/// <param name="targetElement">the element being referenced by "element"</param>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			#region Argument checking
			if (serializationContext == null) { throw new System.ArgumentNullException("serializationContext"); }
			if (sourceElement == null) { throw new System.ArgumentNullException("sourceElement"); }
			if (targetElement == null) { throw new System.ArgumentNullException("targetElement"); }
			#endregion
			
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			string result = serializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string targetQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			
			if (!string.IsNullOrEmpty(targetQualifier))
			{
				// Check to see if the qualifier is the same as the source so we can leave off that part of the name
				serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				if (string.Compare(targetQualifier, sourceQualifier, StringComparison.CurrentCulture) == 0)
				{
					// only take the part after the first "/" because they're the same
					string referenceRemainder = result.Substring(targetQualifier.Length + 1);
					// BUT! Be careful - if the reference remainder begins with a '.' we'll make it an absolute name instead.
					if (!SimpleMonikerResolver.IsFullyQualified(referenceRemainder))
					{
						result = referenceRemainder;
					}
				}
			}
			return result;
		}
		#endregion
		
		#region Behavior Flags
		/// <summary>
		/// True if we should serialize the Id attribute of an element
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// True if the reference uses the entire referent path.
		/// NB: The Id is always assumed to be unique, so this function will also return true if SerializesId is false.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return true;
			}
		}
		#endregion
	}
	#endregion
}
