#pragma warning disable 1591

namespace dorbevo.Modelling.UseCases
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.IO;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;


	/// <summary>
	/// Serializes objects of type UseCaseElement.
	/// </summary>
	public class UseCaseElementSerializer : CommentedElementSerializer
	{
		// The key is the value of the "xmlTagName" service context parameter
		// while the value is the associated DomainClassInfo instance.
		Dictionary<string, DomainClassInfo> derivedClasses;

		// The key is the value of the "monikerTagName" service context parameter
		// while the value is the associated DomainClassInfo instance.
		Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#region Read

		/// <summary>
		/// Gets the value of the xml tag name for this instance of model
		/// element.
		/// </summary>
		public override string XmlTagName{ [DebuggerStepThrough] get { return string.Empty; }}

		/// <summary>
		/// Gets the value of the xml moniker tag name for this instance of model
		/// element.
		/// </summary>
		public override string MonikerTagName{ [DebuggerStepThrough] get { return string.Empty; }}

		/// <summary>
		/// Gets the value of the xml moniker attribute name for this instance of
		/// model element.
		/// </summary>
		public override string MonikerAttributeName{ [DebuggerStepThrough] get { return string.Empty; }}

		/// <summary>
		/// Reading an element of this class directly is not supported.
		/// </summary>
		/// <param name="serializationContext">Specifies the serialization context containing custom
		/// settings for this operation.</param>
		/// <param name="element">The target element.</param>
		/// <param name="reader">XmlReader to read the serialized information from.</param>
		/// <exception cref="NotSupportedException">Always.</exception>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// This method is invoked by <see cref="Read"/> to read properties from attributes
		/// of the current context.
		/// It delegates to base implementation and then sets Kind property.
		/// </summary>
		/// <param name="serializationContext">
		/// Specifies the serialization context containing custom
		/// settings for this operation.
		/// </param>
		/// <param name="element">
		/// The target element where the property values will be applied.
		/// </param>
		/// <param name="reader">The XmlReader to read the serialized information from.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Let the base implementation do its thing.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			UseCaseElement modelElement = element as UseCaseElement;
			// Kind is not read once an earlier step has failed, so a failed load never changes the
			// element further.
			if (serializationContext.Result.Failed)
				return;


			string kindAttribute = reader.GetAttribute("Kind");
			if(kindAttribute != null)
			{
				string kindValue;
				// A value that cannot be converted is reported as ignored and Kind keeps its
				// current value instead of failing the load.
				if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(kindAttribute), out kindValue))
				{
					modelElement.Kind = kindValue;
				}
				else
				{
					UseCasesSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "Kind", typeof(string), kindAttribute);
				}
			}
		}

		/// <summary>
		/// This method is invoked after successfully reading all the attributes
		/// in the list of attributes defined by this custom serializer. This
		/// method reads the child elements if any.
		/// </summary>
		/// <param name="serializationContext">
		/// Specifies the serialization context containing custom
		/// settings for this operation.
		/// </param>
		/// <param name="element">The target element where the child elements will be applied.</param>
		/// <param name="reader">XmlReader to read the serialized information from.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Let the base implementation do its thing.
			base.ReadElements(serializationContext, element, reader);

			UseCaseElement modelElement = element as UseCaseElement;
			// Child elements are read only while the reader sits on an element start, which keeps
			// an empty or finished element from being read.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				ReadChildElements(serializationContext, modelElement, reader);
			}
		}

		/// <summary>
		/// Reads all the child elements.
		/// </summary>
		/// <param name="serializationContext">
		/// Specifies the serialization context containing custom
		/// settings for this operation.
		/// </param>
		/// <param name="element">The target element where the child elements will be applied.</param>
		/// <param name="reader">XmlReader to read the serialized information from.</param>
		private static void ReadChildElements(SerializationContext serializationContext, UseCaseElement element, XmlReader reader)
		{
			// Children are read in any order and repeated containers are allowed; the loop stops
			// at the first element name it does not handle, leaving the reader there for the
			// caller.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				switch(reader.LocalName)
				{
					case "SuperTypes":
						// Process container element - SuperTypes
						if (reader.IsEmptyElement) // nothing to be done - container element is empty
						{
							// position the reader on the next element in the stream.
							SerializationUtilities.Skip(reader);
						}
						else
						{
							// Moves into the container so the relationship reader sees its
							// children; the later Skip then steps past the container's end.
							SerializationUtilities.SkipToFirstChild(reader);

							// Check if this child is an element that contains monikers.
							ReadGeneralizationInstances(serializationContext, element, reader);

							// position the reader on the next element in the stream.
							SerializationUtilities.Skip(reader);
						}
						break;
					case "AssociationTo":
						// Process container element - AssociationTo
						if (reader.IsEmptyElement) // nothing to be done - container element is empty
						{
							// position the reader on the next element in the stream.
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);

							// Check if this child is an element that contains monikers.
							ReadAssociationInstances(serializationContext, element, reader);

							// position the reader on the next element in the stream.
							SerializationUtilities.Skip(reader);
						}
						break;
					default:
						// An unknown element ends this reader without consuming it, so the base or
						// calling serializer can handle or report it.
						return;
				}
			}
		}

		/// <summary>
		/// Reads one or more child elements as instances of 
		/// domain relationship Dorbevo.Modelling.UseCases.Generalization.
		/// </summary>
		/// <param name="serializationContext">Specifies the serialization context containing custom
		/// settings for this operation.</param>
		/// <param name="element">The target element where the child elements will be applied.</param>
		/// <param name="reader">XmlReader to read the serialized information from.</param>
		private static void ReadGeneralizationInstances(SerializationContext serializationContext, UseCaseElement element, XmlReader reader)
		{
			// read all elements that are instances of the domain relationship (allow multiple adds).
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Check if this is a short-form add - i.e. an element moniker.
				// Note: This is done by UseCaseElementSerializer as UseCaseElement can contain this element.

				// Get the Serializer for my family as those serializers would know about the element (that is, me)
				// that contains the moniker element.
				DomainClassXmlSerializer monikerSerializer = serializationContext.Directory.GetSerializer(UseCaseElement.DomainClassId);

				// The serializer is guaranteed not to be null. The acquired serializer will typically be the one
				// for the base class of this relationship in the inheritance hierarchy.
				// Try to create an instance of a Moniker class in the inheritance hierarchy.
				// The name of the class in the inheritance hierarchy is expected to match the name of
				// the XML element in the input stream.
				Moniker monikerInstance = monikerSerializer.TryCreateMonikerInstance(
					serializationContext,
					reader,
					element,
					Generalization.DomainClassId,
					element.Partition);
 
				// The short form is tried first for supertypes; a full-form relationship element
				// is only attempted when no moniker could be built from the current element.
				if (monikerInstance != null) // This is a short-form
				{
					// Now create the target end of the relationship.
					new Generalization(element.Partition, new RoleAssignment(Generalization.SubtypeDomainRoleId, element), new RoleAssignment(Generalization.SuperTypeDomainRoleId, monikerInstance));
	
					// position the reader on the next element in the stream.
					SerializationUtilities.Skip(reader);
				}
				else
				{
					Type expectedImplementationType = typeof(Generalization);

					DomainRelationshipXmlSerializer relSerializer =
						serializationContext.Directory.GetSerializer(Generalization.DomainClassId)as DomainRelationshipXmlSerializer;

					Generalization relationship =
						relSerializer.TryCreateInstance(
						   serializationContext, reader, element.Partition) as Generalization;

					if (relationship != null)
					{
						// A relationship of exactly this type is expected in short form.
						if (relationship.GetType() == expectedImplementationType)
						{
							UseCasesSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(Generalization));
						}

						// 1. Set RolePlayer on the other end.
						DomainRoleInfo.SetRolePlayer(relationship, Generalization.SubtypeDomainRoleId, element);

						// 2. Recursively read inside the relationship element
						DomainClassXmlSerializer specificSerializer = serializationContext.Directory.GetSerializer(relationship.GetDomainClass().Id);
						// The concrete relationship serializer reads the rest of the element and
						// moves the reader past it, so no Skip follows here.
						specificSerializer.Read(serializationContext, relationship, reader);
					}
					else
					{
						// position the reader on the next relationship element in the stream.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Reads one or more child elements as instances of 
		/// domain relationship Dorbevo.Modelling.UseCases.Association.
		/// </summary>
		/// <param name="serializationContext">Specifies the serialization context containing custom
		/// settings for this operation.</param>
		/// <param name="element">The target element where the child elements will be applied.</param>
		/// <param name="reader">XmlReader to read the serialized information from.</param>
		private static void ReadAssociationInstances(SerializationContext serializationContext, UseCaseElement element, XmlReader reader)
		{
			// read all elements that are instances of the domain relationship (allow multiple adds).
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Get the serializer for the element form of the relationship.
				DomainClassXmlSerializer fullFormSerializer = serializationContext.Directory.GetSerializer(Association.DomainClassId);

				// Try to create an instance of a Association class in 
				// the inheritance hierarchy. The name of the class in 
				// the inheritance hierarchy is expected to match
				// the name of the XML element in the input stream.
				Association relationship =
					 fullFormSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Association;

				// For associations the full form is tried first, the reverse of the supertype
				// order, because full form is the expected encoding here.
				if (relationship != null)
				{
					// This is a full-form.

					// 1. Set RolePlayer on the other end.
					DomainRoleInfo.SetRolePlayer(relationship, Association.AssociationFromDomainRoleId, element);

					// 2. Recursively read inside the relationship element
					DomainClassXmlSerializer specificSerializer = serializationContext.Directory.GetSerializer(relationship.GetDomainClass().Id);
					// As for supertypes, the specific serializer consumes the whole relationship
					// element.
					specificSerializer.Read(serializationContext, relationship, reader);
				}
				else
				{
					// Check if this is a short-form add - i.e. an element moniker.

					// Get the Serializer for my family as those serializers would know about the element (that is, me)
					// that contains the moniker element.
					DomainClassXmlSerializer monikerSerializer = serializationContext.Directory.GetSerializer(UseCaseElement.DomainClassId);

					// The serializer is guaranteed not to be null. The acquired serializer will typically be the one
					// for the base class of this relationship in the inheritance hierarchy.
					// Try to create an instance of a Moniker class in the inheritance hierarchy.
					// The name of the class in the inheritance hierarchy is expected to match the name of
					// the XML element in the input stream.
					Moniker monikerInstance = monikerSerializer.TryCreateMonikerInstance(
						serializationContext,
						reader,
						element,
						Association.DomainClassId,
						element.Partition);
 
					// A short-form association is reported as expecting the full form, but the
					// link is still created from the moniker so the reference survives loading.
					if (monikerInstance != null) // This is a short-form
					{
						// we do not support short-form of this domain relationship
						UseCasesSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Association));
	
						// Now create the target end of the relationship.
						new Association(element.Partition, new RoleAssignment(Association.AssociationFromDomainRoleId, element), new RoleAssignment(Association.AssociationToDomainRoleId, monikerInstance));
	
						// position the reader on the next element in the stream.
						SerializationUtilities.Skip(reader);
					}
					else
					{
						// position the reader on the next relationship element in the stream.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		#endregion
		#region Element Creation (TryCreateInstance)
		/// <summary>
		/// Try to create an instance of a class in the inheritance hierarchy.
		/// The name of the class in the inheritance hierarchy is expected to
		/// match the name of the XML element in the input stream. In the case
		/// of domain relationships, this method is invoked on the domain class
		/// that specifies the source domain role.
		/// </summary>
		/// <param name="serializationContext">Specifies the serialization context containing custom
		/// settings for this operation.</param>
		/// <param name="reader">XmlReader to read the serialized information from.</param>
		/// <param name="partition">Partition in which this object is to be created.</param>
		/// <returns>Null if unable to create an instance.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Validation
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");
			#endregion
			ModelElement newInstance = null;
			// Nothing is created after a failure or when the reader is not on an element, so null
			// here does not always mean an unknown tag.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
	
				// Construct a derived class lookup table if it hasn't
				// already been constructed.
				if(derivedClasses == null)
					ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
	
				DomainClassInfo actualClass = null;
	
				// Check if this is one of my derived classes.
				if(derivedClasses.TryGetValue(elementName, out actualClass) && actualClass != null )
				{
					// It is, so let it create the appropriate instance.
					UseCaseElementSerializer customSerializer =
					serializationContext.Directory.GetSerializer(actualClass.Id) as UseCaseElementSerializer;

					// The derived serializer is expected to derive from UseCaseElementSerializer;
					// if it does not, the cast gives null and this call throws.
					newInstance = customSerializer.CreateInstance(
						serializationContext, reader, partition);
				}
			}
			return newInstance;
		}

		/// <summary>
		/// Creates an instance of the domain class represented
		/// by the current element in the input stream.
		/// This method is also invoked in the scenario where
		/// the element to be created is actually a base class of
		/// the class to be created. For example, consider a domain relationship
		/// SpecificReference deriving from domain relationship GenericReference.
		/// In this case, if the input stream specifies a valid instance of
		/// a SpecificReference, this method will be invoked with the element
		/// name set to GenericReference instead of SpecificReference.
		/// As all the derived classes in the inheritance hierarchy
		/// map onto the same serialized element name, the actual class to
		/// create is calculated by reading the XML data in the element's
		/// header. This is why the documented contract for this method requires
		/// that it move the XML reader to the beginning of the element body.
		/// </summary>
		/// <param name="serializationContext">Specifies the serialization context containing custom
		/// settings for this operation.</param>
		/// <param name="reader">XmlReader to read the serialized information from.</param>
		/// <param name="partition">Partition in which this object is to be created.</param>
		/// <returns>A ModelElement instance.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Called only by VisualStudio Designer after successful validation of the arguments.")]
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Description of the ServiceContext parameter "XmlTagName":
			// When UseCaseElement derived classes are deserialized, this method is
			// invoked on the serializer of the class in the inheritance hierarchy that
			// defines an XML element in the reader.
			Debug.Assert(false, "We should never end up here as we only provide SerializationPriority=Low, HasXmlTagName=false.");
			// Instances are always made by a derived serializer found through the lookup table,
			// never by this one.
			throw new NotSupportedException();
		 }

		/// <summary>
		/// Constructs a dictionary of derived classes keyed off the
		/// value of the ServiceContext parameter "xmlTagName".
		/// </summary>
		/// <param name="serializationContext">Specifies the serialization context containing custom
		/// settings for this operation.</param>
		/// <param name="domainDataDirectory">Represents an instance of a DomainDataDirectory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// The table is built once per serializer instance and reused; the current-culture
			// comparer decides how tag names match element names. Add throws if two concrete
			// descendants share one tag name.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(UseCaseElement.DomainClassId); // Base class
			ReadOnlyCollection<DomainClassInfo> derivedClassesCollection = baseClass.AllDescendants; // All derived classes
			if(derivedClassesCollection != null)
			{
				foreach (DomainClassInfo classInfo in derivedClassesCollection)
				{
					Type actualClass = classInfo.ImplementationClass;
					// Abstract classes cannot be instantiated, so they are left out of the element
					// lookup; the moniker table below keeps them because a moniker only names a
					// reference.
					if (!actualClass.IsAbstract)
					{
						// Get the serializer appropriate for the class and then
						// grab the XmlTagName from the ServiceContext.
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
						if(serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							// Classes whose serializer returns a null or empty tag name, as this
							// class does, are not reachable by element name and are left out.
							if(!string.IsNullOrEmpty(xmlTagName))
							{
								derivedClasses.Add(xmlTagName, classInfo);
							}
						}
					}
				}
			}
		}
		#endregion

		#region TryCreateMonikerInstance
		/// <summary>
		/// Try to create a Moniker class in the inheritance hierarchy.
		/// The name of the class in the inheritance hierarchy is expected to
		/// match the name of the XML element in the input stream.
		/// </summary>
		/// <param name="serializationContext">Specifies the serialization context containing custom
		/// settings for this operation.</param>
		/// <param name="reader">XmlReader to read the serialized information from.</param>
		/// <param name="sourceRolePlayer">SourceRolePlayer.</param>
		/// <param name="relDomainClassId">DomainClass Id of the DomainRelationship for which 
		/// an instance of a moniker is to be created.</param>
		/// <param name="partition">Partition where the Moniker is to be created.</param>
		/// <returns>Null if the moniker cannot be created; otherwise a Moniker instance.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Validation
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			if (partition == null)
				throw new ArgumentNullException("partition");
			#endregion
			Moniker newInstance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
	
				// Construct a derived class lookup table if it hasn't
				// already been constructed.
				if(derivedClassMonikers == null)
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
	
				DomainClassInfo actualClass = null;
	
				// Check if this is one of my derived classes.
				if(derivedClassMonikers.TryGetValue(elementName, out actualClass) && actualClass != null )
				{
					// It is, so let it create the appropriate instance.
					UseCaseElementSerializer customSerializer =
					serializationContext.Directory.GetSerializer(actualClass.Id) as UseCaseElementSerializer;

					// As above, the moniker is created by the serializer of the concrete class
					// found for the tag name.
					newInstance = customSerializer.CreateMonikerInstance(
						serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return newInstance;
		}

		/// <summary>
		/// Creates an instance of the Moniker class represented by the current element 
		/// in the input stream.
		/// This method is also invoked in the scenario where
		/// the element to be created is actually a base class of the class to be created.
		/// For example, consider a domain relationship SpecificReference deriving
		/// from domain relationship GenericReference.
		/// In this case, if the input stream specifies a valid instance of
		/// a SpecificReference, this method will be invoked with the element
		/// name set to GenericReference instead of SpecificReference.
		/// As all the derived classes in the inheritance hierarchy map onto
		/// the same serialized element name, the actual moniker class to create is 
		/// calculated by reading the XML data in the element's header.
		/// This is why the documented contract for this method requires
		/// that it move the XML reader to the beginning of the element body.
		/// </summary>
		/// <param name="serializationContext">Specifies the serialization context containing custom
		/// settings for this operation.</param>
		/// <param name="reader">XmlReader to read the serialized information from.</param>
		/// <param name="sourceRolePlayer">SourceRolePlayer.</param>
		/// <param name="relDomainClassId">DomainClass Id of the DomainRelationship for which 
		/// an instance of a moniker is to be created.</param>
		/// <param name="partition">Partition in which this Moniker is to be created.</param>
		/// <returns>A ModelElement instance.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Called only by VisualStudio Designer after successful validation of the arguments.")]
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Read Moniker
			// The attribute name comes from MonikerAttributeName; here it is empty, so derived
			// serializers that override it decide which attribute holds the reference.
			string monikerString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// A missing or empty reference is reported and null is returned; callers then treat
			// the element as unrecognised and skip it.
			if (string.IsNullOrEmpty(monikerString))
			{
				UseCasesSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			#endregion

			DomainRelationshipXmlSerializer relSerializer =
				serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;

			// Make a Moniker from the data we've got.
			Moniker newInstance = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, UseCaseElement.DomainClassId, monikerString, partition.Store);

			//set location info
			newInstance.Location = serializationContext.Location;

			//set other Error.List info
			IXmlLineInfo lineInfoReader = reader as IXmlLineInfo;
			// Line and column are recorded only when the reader exposes line information, so
			// messages about unresolved monikers can point at the source.
			if (lineInfoReader != null)
			{
				newInstance.Line = lineInfoReader.LineNumber;
				newInstance.Column = lineInfoReader.LinePosition;
			}

			return newInstance;
		}

		/// <summary>
		/// Constructs a dictionary of derived classes keyed off the
		/// value of the ServiceContext parameter "monikerTagName".
		/// </summary>
		/// <param name="serializationContext">Specifies the serialization context containing custom
		/// settings for this operation.</param>
		/// <param name="domainDataDirectory">Represents an instance of a DomainDataDirectory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Built lazily on first moniker lookup; a duplicate moniker tag name among descendants
			// makes Add throw.
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(UseCaseElement.DomainClassId); // Base class
			ReadOnlyCollection<DomainClassInfo> derivedClassesCollection = baseClass.AllDescendants; // All derived classes
			if(derivedClassesCollection != null)
			{
				foreach (DomainClassInfo classInfo in derivedClassesCollection)
				{
					// Get the serializer appropriate for the class and then
					// grab the MonikerTagName from the ServiceContext.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if(serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if(!string.IsNullOrEmpty(monikerTagName))
						{
							derivedClassMonikers.Add(monikerTagName, classInfo);
						}
					}
				}
			}
		}
		#endregion

		#region Write

		#region Write Monikers
		/// <summary>
		/// Reports that an element of this class cannot be written out as a moniker.
		/// </summary>
		/// <param name="serializationContext">Specifies the serialization context containing custom
		/// settings for this operation.</param>
		/// <param name="element">UseCaseElement instance.</param>
		/// <param name="writer">Target XmlWriter.</param>
		/// <param name="sourceRolePlayer">Source of the domain relationship.</param>
		/// <param name="relSerializer">Relationship serializer to invoke <see cref="DomainRelationshipXmlSerializer.MonikerizeElement"/>.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Only a message is written; no moniker is emitted for this base class, so derived
			// serializers must override this to be referenced.
			UseCasesSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "UseCaseElement");
		}
		#endregion

		#region Element Creation (Write)
		/// <summary>
		/// Writing an element of this class directly is not supported.
		/// </summary>
		/// <param name="serializationContext">Specifies the serialization context containing custom
		/// settings for this operation.</param>
		/// <param name="element">UseCaseElement instance.</param>
		/// <param name="writer">Target XmlWriter.</param>
		/// <param name="rootElementSettings">RootElementSettings.</param>
		/// <exception cref="NotSupportedException">Always, since we don't support this method for this element.</exception>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Description of the ServiceContext parameter "XmlTagName":
			// When UseCaseElement is serialized as a XML element, this setting identifies the XML tag name to use
			// when this class is the class that implements the custom serializer.
			Debug.Assert(false, "We should never end up here as we only provide SerializationPriority=Low, HasXmlTagName=false.");
			// Elements are always written by the serializer of their concrete class.
			throw new NotSupportedException();
		}

		/// <summary>
		/// This method is invoked by <see cref="Write"/> to write properties as attributes
		/// of the current context.
		/// It delegates to base implementation and then gets Kind property and writes it as an attribute.
		/// </summary>
		/// <param name="serializationContext">
		/// Specifies the serialization context containing custom
		/// settings for this operation.
		/// </param>
		/// <param name="element">
		/// The target element where the property values will be read from.
		/// </param>
		/// <param name="writer">XmlWriter to write the serialized data to.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Let the base implementation do its thing.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			UseCaseElement modelElement = element as UseCaseElement;
			if (serializationContext.Result.Failed)
				return;

			string kind = modelElement.Kind;
			if(!serializationContext.Result.Failed && kind != null)
			{
				// Kind is written when optional defaults are requested or when it differs
				// ordinally from "MyType"; an element whose Kind equals "MyType" is saved with no
				// Kind attribute, so reading it back leaves Kind unchanged from whatever value the
				// element already had.
				if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(kind, "MyType") != 0)
				{
					writer.WriteAttributeString(
						"Kind", 
						kind);
				}
			}
		}

		/// <summary>
		/// This method is invoked by <see cref="Write"/> to write child elements
		/// in the current context (that is, as child elements of the XML element
		/// identified by <see cref="XmlTagName"/>).
		/// </summary>
		/// <param name="serializationContext">
		/// Specifies the serialization context containing custom
		/// settings for this operation.
		/// </param>
		/// <param name="element">
		/// The target element where the property values will be read from.
		/// </param>
		/// <param name="writer">XmlWriter to write the serialized data to.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Let the base implementation do its thing.
			base.WriteElements(serializationContext, element, writer);

			UseCaseElement modelElement = element as UseCaseElement;
			if (serializationContext.Result.Failed)
				return;

			WriteChildElements(serializationContext, modelElement, writer);
		}

		/// <summary>
		/// Writes out all Child Elements.
		/// </summary>
		/// <param name="serializationContext">
		/// Specifies the serialization context containing custom
		/// settings for this operation.
		/// </param>
		/// <param name="element">
		/// The target element where the property values will be read from.
		/// </param>
		/// <param name="writer">XmlWriter to write the serialized data to.</param>
		private static void WriteChildElements(SerializationContext serializationContext, UseCaseElement element, XmlWriter writer)
		{
				ReadOnlyCollection<Generalization> generalization = 
						Generalization.GetLinksToSuperTypes(element);
				// The SuperTypes container is written only when there is at least one link, so the
				// reader's empty-container branch is rare but still handled.
				if (!serializationContext.Result.Failed && generalization.Count > 0)
				{
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(Generalization.DomainClassId) as DomainRelationshipXmlSerializer;

					writer.WriteStartElement("SuperTypes");
					Type expectedImplementationType = typeof(Generalization);
					foreach (Generalization relInstance in generalization)
					{
						// Check if this relationship instance is sufficiently complex that it cannot be written out as a
						// short-form moniker. If so then write it out as an element and continue.
						if (serializationContext.Result.Failed)
						{
							// Stops after the first failure, but the container is still closed
							// below so the XML stays well formed.
							break;
						}
						// Only links whose runtime type is exactly Generalization are written as
						// short-form supertype monikers; any derived relationship type is written
						// in full through its own serializer, so its extra data is not lost.
						if (relInstance.GetType() != expectedImplementationType)
						{
							// write this out as an element and continue.
							DomainClassXmlSerializer specificSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
							specificSerializer.Write(serializationContext, relInstance, writer);
							continue;
						}
						ModelElement relatedElement = relInstance.SuperType;
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(relatedElement.GetDomainClass().Id);
						// The moniker is written by the serializer of the supertype's concrete
						// class, which decides the tag and attribute used.
						serializer.WriteMoniker(serializationContext, relatedElement, writer, element, relSerializer);
					}
					writer.WriteEndElement();
				}
				ReadOnlyCollection<Association> association = 
						Association.GetLinksToAssociationTo(element);
				// Associations are always written in full form, one element per link, matching the
				// full form the reader expects.
				if (!serializationContext.Result.Failed && association.Count > 0)
				{
					writer.WriteStartElement("AssociationTo");
					foreach (Association relInstance in association)
					{
						if (serializationContext.Result.Failed)
						{
							break;
						}
		
						DomainClassXmlSerializer specificSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
						specificSerializer.Write(serializationContext, relInstance, writer);
					}
					// Closed even when the loop stopped on a failure, keeping start and end tags
					// balanced.
					writer.WriteEndElement();
				}
		}
		#endregion

		#endregion
		
		#region QualifiedName Calculation
		/// <summary>
		/// Generates a fully qualified name of the moniker.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">ModelElement that points to a Moniker.</param>
		/// <returns>The QualifiedName of the Moniker.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Validation
			if(directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			#endregion
			UseCaseElement instance = element as UseCaseElement;
			Debug.Assert(instance != null);
			string name = instance.Name;

			// Get the parent ModelNameProperty.
			string containerQualifiedName = null;
			if(instance.UseCaseModel != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(instance.UseCaseModel.GetDomainClass().Id);
				containerQualifiedName = serializer.CalculateQualifiedName(directory, instance.UseCaseModel);
			}
			// Example: with a container name "M" that is not fully qualified and Name "A", the
			// result is "/M/A"; with no container it is "/A"; with a fully qualified container
			// such as "/M" it is "/M/A".
			return string.IsNullOrEmpty(containerQualifiedName) ? string.Format(CultureInfo.CurrentCulture, "/{0}", name) : SimpleMonikerResolver.IsFullyQualified(containerQualifiedName) ? string.Format(CultureInfo.CurrentCulture, "{0}/{1}", containerQualifiedName, name) : string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", containerQualifiedName, name);
		}

		/// <summary>
		/// The parameter <paramref name="element"/> points to some Moniker. This element
		/// could be a Model or some other element that points to a Moniker. The serialization
		/// framework calls this method on the serializer associated with the <paramref name="element"/>.
		/// The resolved fully qualified parent name of <paramref name="element"/> is returned. This
		/// name if prepended to the string returned by <see cref="DomainClassXmlSerializer.CalculateQualifiedName"/>
		/// method. For instance, if <paramref name="element"/> points to Model instance, this method is invoked
		/// on the serializer for Model, which returns string.Empty. On the other hand, if the parent of
		/// <paramref name="element"/> is a ModelNamespace instance, this method is invoked on the serializer
		/// for ModelNamespace returning “/ModelNamespaceQualifiedName”.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">ModelElement that points to some Moniker.</param>
		/// <returns>The fully qualified container name of the Moniker or string.Empty if there is no parent.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Validation
			if(directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			#endregion
			UseCaseElement instance = element as UseCaseElement;
			Debug.Assert(instance != null);

			// Get the parent, which itself could be a full or sort name.
			ModelElement parent = instance.UseCaseModel;
			if (parent != null)
			{
				// Calculate the fully qualified name (not just the name of the containing element).
				DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
				// The qualifier comes only from the containing model, so the element's own name is
				// never part of it; with no model the result is empty.
				return serializer.GetMonikerQualifier(directory, parent);
			}

			// Use the name of the containing element.
			return string.Empty;
		}
		#endregion
	}
}
#pragma warning restore 1591
