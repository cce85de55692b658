#pragma warning disable 1591

namespace dorbevo.Modelling.ActivityDiagram
{
	#region Serialization Behavior

	/// <summary>
	/// Declarative serialization for the ActorSwimLane class.
	/// </summary>
	public class ActorSwimLaneSerializer : global::Microsoft.VisualStudio.Modeling.Diagrams.SwimlaneShapeSerializer
	{
		#region Fields
		/// <summary>
		/// Map from Xml tags to the domain classes derived from ActorSwimLane.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Map from moniker tags to the domain classes derived from ActorSwimLane.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion
		#region Constructor
		/// <summary>
		/// ActorSwimLaneSerializer Constructor
		/// </summary>
		public ActorSwimLaneSerializer()
			: base()
		{
		}
		#endregion
		#region XmlTagName
		/// <summary>
		/// Get the Xml Tag associated with the ActorSwimLane class.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This tag must equal the reader's local name under the current culture's
				// comparison, or TryCreateInstance falls through to the derived-class table.
				return "actorSwimLane";
			}
		}
		#endregion
		#region MonikerName
		/// <summary>
		/// Moniker name
		/// </summary>
		public override string MonikerTagName { [global::System.Diagnostics.DebuggerStepThrough] get { return "actorSwimLaneMoniker"; } }
		#endregion
		#region MonikerAttributeName
		/// <summary>
		/// Moniker attribute name
		/// </summary>
		public override string MonikerAttributeName { [global::System.Diagnostics.DebuggerStepThrough] get { return "Id"; } }
		#endregion
		#region Read method
		/// <summary>
		/// This method performs the deserialization of a ActorSwimLane instance. When this method is called the reader will be
		/// positioned at the XmlElement corresponding to the Xml tag from the XmlTagName method.
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="element">ModelElement with the current information for the element</param>
		/// <param name="reader">XmlReader to read the information for the element</param>
		/// <remarks>
		/// The layout of the Xml will look as follows, with the reader positioned at the start of the ActorSwimLane element:
		/// Any corresponding ElementReferences, EmbeddedElements, and properties will be specified here.
		///<actorSwimLane ... >
		///  <!-- This is the element reference to the SerializationBehavior class.-->
		///  <!-- This is where the serializers for embedded elements and child properties will serialize their information.-->
		///</actorSwimLane>
		///The Read method is also responsible for reading the end tag of its corresponding element, i.e. "&lt;/actorSwimLane&gt" is read before returning.
		/// </remarks>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			#region Parameter Validation

			// All three arguments are required. A null argument throws at once, before anything is
			// read.
			if (null == serializationContext)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (null == element)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (null == reader)
			{
				throw new global::System.ArgumentNullException("reader");
			}

			#endregion // Parameter Validation

			// The following is the default implementation of the reading process:

			// First read in any attribute-based properties.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Next serialize any custom elements.
			// Note: In addition to serialization outgoing/incoming element references
			// (IElementReferenceSerializer.Read) and embedded child model elements
			// (IEmbeddedElementSerializer.Read) the custom serializer for the element
			// should read in any child properties of the element itself.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Children are read only for a non-empty element. An empty element has no end tag
				// to reach.
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

				// Each pass reads the children that ReadElements recognises. The loop ends on a
				// failure, at the end of the input, or on the first node that is not an element,
				// such as the end tag.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
				{
					this.ReadElements(serializationContext, element, reader);

					// Whatever ReadElements left on an element is not part of this class's
					// content. It is reported and skipped with its whole subtree, so one bad child
					// does not stop the rest from loading.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						global::dorbevo.Modelling.ActivityDiagram.ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

						// Skip the unexpected element ***and any subelement that it might have***.
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
			// Skip past the end tag.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		#endregion
		#region TryCreateInstance
		/// <summary>
		/// Method to create an instance during serialization, based on the Xml tag that is found when deserializing.
		/// Checks the Xml tag from the reader to see if it matches the Xml tag representing the ActorSwimLane. If so,
		/// then delegate instance creation to another method. Otherwise, delegate instance creation to the correct serializer.
		/// Due to the way serialization works, there are actual two checks to see if the reader is positioned at the correct
		/// Xml element. The first is at the level of Serializer/SerializationBehavior.Read. For example, the 
		/// GenericSerializer class will check its DomainSerializer's to determine whether one of them can properly deserialize the
		/// current XmlReader element. The second check is done here. These checks to ensure that the reader is at the right
		/// spot are required because of the mechanism by which derived classes are deserialized. Normally, a call to CreateInstance
		/// would have sufficed. However, because derived classes are serialized with the same tag as their base, it is
		/// necessary to have another check to ensure that the correct method for creating the instance is called.
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="reader">XmlReader to check and see if it has a matching Xml tag for this class</param>
		/// <param name="partition">Partition to create the instance in</param>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Parameter Validation

			if (null == serializationContext)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (null == reader)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (null == partition)
			{
				throw new global::System.ArgumentNullException("partition");
			}

			#endregion // Parameter Validation

			// The following is the default implementation of the creation process:

			// See if the reader is in the correct place to deserialize this element.
			global::Microsoft.VisualStudio.Modeling.ModelElement newElement = null;
			// When the result has already failed, or the reader is not on an element, nothing is
			// read and null is returned.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;

				// Check the name of the tag to see if it corresponds to this class.
				if (string.Compare(xmlTagName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					// Only the exact tag of this class creates an ActorSwimLane directly.
					newElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The tag table is built only once, on the first tag that is not this class's
					// own tag. It is kept for the life of the serializer and built from the
					// directory of the partition passed in on that first call.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					// This else clause handles checking XmlTags of derived classes
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo actorSwimLaneDerivedClassDomainClassInfo;
					// An unknown tag yields null, not an error, so the caller can offer the
					// element to another serializer.
					if (derivedClasses.TryGetValue(xmlTagName, out actorSwimLaneDerivedClassDomainClassInfo) && actorSwimLaneDerivedClassDomainClassInfo != null)
					{
						// The element is created by the derived class's own serializer, so the
						// derived type and its own identity rules are used even though this
						// serializer was the one asked.
						global::dorbevo.Modelling.ActivityDiagram.ActorSwimLaneSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(actorSwimLaneDerivedClassDomainClassInfo.Id) as global::dorbevo.Modelling.ActivityDiagram.ActorSwimLaneSerializer;
						newElement = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			// Null here means no element was created from this position, either because the tag
			// did not match or because the Id could not be used.
			return newElement;
		}
		/// <summary>
		/// Method to create an instance, based on the ActorSwimLane itself.
		/// If CreateInstance is called on the same serializer that the reader is positioned at,
		/// then it must be a serializer for the ActorSwimLane class or one of its base classes. For example,
		/// a BaseWithoutTag would not be able to deserialize correctly when positioned to
		/// <derived>...</derived>, because base classes do not know of the derived class (unless there is a generic serializer).
		/// Due to the current mechanisms of Serialization, it is not possible to "CreateInstance" of an ActorSwimLane class
		/// if the reader is positioned at an "ActorSwimLane" xml element. In this case, "CreateInstance" may be called on a
		/// ActorSwimLane serializer unknowingly using the base serializer! As a result, the serializer needs to figure
		/// reader positioned at within this function. Additionally when deserializing relationships, a relationship serializer
		/// will call "CreateInstance" on one of its roles. This is mechanism is commonly used linking in references to elements that should be
		/// tied into a graphical relationship (ie. a Comment that refers to two shapes. The comment must be placed, then the comment link
		/// must be created to refer to the correct locations).
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="reader">XmlReader containing information about the element to be created</param>
		/// <param name="partition">Partition to put the element in</param>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// CreateInstance needs to be overridden because custom identity's typically require custom instance creation.
			// To read the Guid property "NodeOfIdentity", see if it exists.
			string idOfNodeOfIdentity = reader.GetAttribute("Id");
			global::System.Guid guidOfNodeOfIdentity;
			global::Microsoft.VisualStudio.Modeling.ModelElement newElement;

			try
			{
				// An empty attribute is treated like a missing one, so only non-empty text reaches
				// the Guid constructor.
				if (string.IsNullOrEmpty(idOfNodeOfIdentity))
				{
					// If the attribute is not there or is empty, a new Guid needs to be created for NodeOfIdentity.
					guidOfNodeOfIdentity = global::System.Guid.NewGuid();
// With no Id in the file, the element still loads under a fresh Guid and the substitution is
// reported. Any moniker in the file that pointed at the old identity cannot match this new Guid.
global::dorbevo.Modelling.ActivityDiagram.ActivitySerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, guidOfNodeOfIdentity);
				}
				else
				{
					// Store off the Guid that was read in.
					guidOfNodeOfIdentity = new global::System.Guid(idOfNodeOfIdentity);
				}

				// The element is created with the Id taken from the file, so monikers written
				// elsewhere in the same file (see WriteMoniker and CalculateQualifiedName) resolve
				// to this very element after loading.
				newElement = new ActorSwimLane(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[]{new global::Microsoft.VisualStudio.Modeling.PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, guidOfNodeOfIdentity)});
			}
			catch (global::System.ArgumentNullException)
			{
				// Guid constructor was specified null: this is a programmer error
				global::dorbevo.Modelling.ActivityDiagram.ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), idOfNodeOfIdentity);
				// On a bad Id, no element is created and null goes back to TryCreateInstance and
				// its caller, after the value has been reported.
				return null;
			}
			catch (global::System.FormatException)
			{
				// Guid constructor could not parse Guid: the data in the file is malformed
				global::dorbevo.Modelling.ActivityDiagram.ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), idOfNodeOfIdentity);
				// The same handling applies to text in a form the Guid constructor cannot parse.
				return null;
			}
			catch (global::System.OverflowException)
			{
				// Guid constructor could not parse Guid: the data in the file is malformed
				global::dorbevo.Modelling.ActivityDiagram.ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), idOfNodeOfIdentity);
				// The same report-and-return-null handling applies to numeric parts that overflow
				// while the Guid is parsed.
				return null;
			}

			return newElement;
		}
		/// <summary>
		/// Helper method for constructing a map from Xml Tags to Domain Classes
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// The table's comparer must stay in line with the string.Compare call in
			// TryCreateInstance. Otherwise a tag could match one path and miss the other.
			derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(ActorSwimLane.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = baseDomainClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDerivedClasses)
				{
					// Only descendants with a concrete implementation type get an entry, because
					// an abstract class cannot be created from a tag.
					global::System.Type derivedType = derivedClass.ImplementationClass;
					// Only process derivations that are actual used classes (are not abstract)
					if (!derivedType.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedClassSerializer != null)
						{
							string xmlTagName = derivedClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Dictionary.Add throws on a duplicate key, so two concrete
								// descendants that share an XML tag make the table build fail.
								derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion
		#region TryCreateMonikerInstance
		/// <summary>
		/// Method to create an moniker instance during serialization, based on the Xml tag that is found when deserializing.
		/// Checks the Xml tag from the reader to see if it matches the Xml tag representing the ActorSwimLane. If so, then delegate instance creation to another method.
		/// Otherwise, delegate instance creation to the correct serializer.
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="reader">XmlReader to check and see if it has a matching Xml tag for this class</param>
		/// <param name="sourceRolePlayer">ModelElement that plays the source role for the containment relationship 
		/// for this moniker</param>
		/// <param name="relDomainClassId">Id of the containment relationship that will link the moniker with the
		/// element corresponding to it when serialization is complete</param>
		/// <param name="partition">Partition to create the moniker in</param>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Parameter Validation

			// sourceRolePlayer is required here even though this class does not use it itself. It
			// is handed on to CreateMonikerInstance.
			if (null == serializationContext)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (null == reader)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (null == sourceRolePlayer)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (null == partition)
			{
				throw new global::System.ArgumentNullException("partition");
			}

			#endregion // Parameter Validation

			#region TryCreateMonikerInstance Procedure
			// First we will check to see if this is the correct serializer for
			// the reader, and if not, it will locate the right one for it.
			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;

				// Check the name of the tag to see if it corresponds to this class.
				if (string.Compare(xmlTagName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					// Only this class's own moniker tag reaches CreateMonikerInstance directly.
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// The table is built once, on the first moniker tag that does not match this
					// class, and then reused.
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					// This else clause handles checking XmlTags of derived classes
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo actorSwimLaneDerivedClassDomainClass;
					// An unknown moniker tag gives a null moniker, leaving the reference for
					// another serializer to claim.
					if (derivedClassMonikers.TryGetValue(xmlTagName, out actorSwimLaneDerivedClassDomainClass) && actorSwimLaneDerivedClassDomainClass != null)
					{
						global::dorbevo.Modelling.ActivityDiagram.ActorSwimLaneSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(actorSwimLaneDerivedClassDomainClass.Id) as global::dorbevo.Modelling.ActivityDiagram.ActorSwimLaneSerializer;
						moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			// Null means no moniker was made, either because the tag was unknown or because the Id
			// attribute was missing or malformed.
			return moniker;
			#endregion
		}
		/// <summary>
		/// Method to create an instance, based on the ActorSwimLane itself.
		/// If CreateInstance is called on the same serializer that the reader is positioned at,
		/// then it must be a serializer for the ActorSwimLane class or one of its base classes. For example,
		/// a BaseWithoutTag would not be able to deserialize correctly when positioned to
		/// <derived>...</derived>, because base classes do not know of the derived class (unless there is a generic serializer).
		/// Due to the current mechanisms of Serialization, it is not possible to "CreateInstance" of an ActorSwimLane class
		/// if the reader is positioned at an "ActorSwimLane" xml element. In this case, "CreateInstance" may be called on a
		/// ActorSwimLane serializer unknowingly using the base serializer! As a result, the serializer needs to figure
		/// reader positioned at within this function. Additionally when deserializing relationships, a relationship serializer
		/// will call "CreateInstance" on one of its roles. This is mechanism is commonly used linking in references to elements that should be
		/// tied into a graphical relationship (ie. a Comment that refers to two shapes. The comment must be placed, then the comment link
		/// must be created to refer to the correct locations).
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="reader">XmlReader to read the xml to be deserialized from.</param>
		/// <param name="sourceRolePlayer">ModelElement that plays the source role for the containment relationship 
		/// for this moniker</param>
		/// <param name="relDomainClassId">Id of the containment relationship that will link the moniker with the
		/// element corresponding to it when serialization is complete</param>
		/// <param name="partition">Partition to place the new moniker</param>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region CreateMonikerInstance procedure
			// A missing attribute and an empty one both end in the MissingMoniker branch below,
			// because the test covers null as well as empty text.
			string qualifiedName = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(qualifiedName))
			{
				// Returning null after the message lets the caller go on without a moniker for
				// this reference, instead of stopping the whole read.
				global::dorbevo.Modelling.ActivityDiagram.ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			try
			{
				// The Guid constructor accepts several textual layouts, for example with or
				// without braces. Parsing here is what rejects text that is not a Guid, through
				// the FormatException and OverflowException handlers below.
				global::System.Guid guid = new global::System.Guid(qualifiedName);

				// Set back to canonical string representation of GUID - 
				// version might have different formats (e.g. "{guid}") that need to be checked against the moniker key in the class
				// factory for the class that comes next.
				qualifiedName = guid.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);

				// The key combines the Id text, the relationship the moniker sits in and the
				// ActorSwimLane domain class. The same Id under a different relationship therefore
				// forms a different key.
				global::Microsoft.VisualStudio.Modeling.Moniker monikerInstance = new global::Microsoft.VisualStudio.Modeling.Moniker(
					new global::Microsoft.VisualStudio.Modeling.MonikerKey(qualifiedName, relDomainClassId, ActorSwimLane.DomainClassId, partition.Store),
					partition.Store);

				// The file location, line and column are stored on the moniker, so a moniker that
				// later cannot be matched to an element can be tied to its place in the file.
				monikerInstance.Location = serializationContext.Location;
				global::System.Xml.IXmlLineInfo xmlLineInfo = reader as global::System.Xml.IXmlLineInfo;
				// Readers that do not carry line information leave Line and Column at their
				// defaults, and only the location is recorded.
				if (xmlLineInfo != null)
				{
					monikerInstance.Line = xmlLineInfo.LineNumber;
					monikerInstance.Column = xmlLineInfo.LinePosition;
				}
				// The moniker is unresolved at this point. It is matched to its element only once
				// the rest of the file has been loaded.
				return monikerInstance;
			}
			catch (global::System.FormatException)
			{
				// The original text is reported, not a normalised one, because normalisation never
				// happened when parsing failed.
				global::dorbevo.Modelling.ActivityDiagram.ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(global::System.Guid), qualifiedName);
				return null;
			}
			catch (global::System.OverflowException)
			{
				global::dorbevo.Modelling.ActivityDiagram.ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(global::System.Guid), qualifiedName);
				return null;
			}
			#endregion
		}
		/// <summary>
		/// Helper method for constructing a map from Xml Tags to Domain Classes
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(ActorSwimLane.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = baseDomainClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDerivedClasses)
				{
					// Unlike the element table, this one does not skip abstract classes, since a
					// moniker only refers to an element and creates no instance of the class.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedClassSerializer != null)
					{
						string monikerTagName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// A duplicate moniker tag among descendants makes Add throw, just as
							// in the element table.
							derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion
		#region WriteMoniker
		/// <summary>
		/// This method serializes the moniker of an instance of ActorSwimLane.
		//  When this method is called the writer will be positioned inside the Xml element corresponding to the containing element
		/// Any header should have been written, and any closing tags should not be written.
		/// The layout of the Xml will look as follows, with the writer positioned somewhere between the Xml start and end tags of the container.:
		///	<container ... >
		///		[moniker header]
		///		<ActorSwimLaneMoniker (MonikerName = "Qualifier.Name"; .../>
		///		[moniker footer]
		///	</container>
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="element">ModelElement with the current information for the element</param>
		/// <param name="writer">XmlWriter to write the information for the element</param>
		/// <param name="sourceRolePlayer">ModelElement that plays the source role for the containment relationship 
		/// for this moniker</param>
		/// <param name="relSerializer">Relationship serializer for this moniker.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			#region Parameter Validation

			// Every argument, including the relationship serializer, must be non-null before
			// anything is written.
			if (null == serializationContext)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (null == element)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (null == writer)
			{
				throw new global::System.ArgumentNullException("writer");
			}
			if (null == sourceRolePlayer)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (null == relSerializer)
			{
				throw new global::System.ArgumentNullException("relSerializer");
			}

			#endregion //Parameter Validation

			// The following is the default implementation of the writing process:

			// First write the tag that represents this class.
			string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
			// The moniker is written as an empty element whose only attribute is the Id in "D"
			// form, for example a tag named by MonikerTagName with an Id 36 characters long.
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}
		#endregion
		#region Write method
		/// <summary>
		/// This method serializes a ActorSwimLane instance.
		/// When this method is called the writer will be positioned inside the Xml element corresponding to the element that contains this element.
		/// This method is also responsible for starting and ending the XmlTag that represents it.
		/// The layout of the Xml will look as follows, with the writer positioned somewhere between the Xml start and end tags of the container.
		/// Any corresponding ElementReferences, EmbeddedElements, or properties will be specified here.
		///	<container ... >
		///		<actorSwimLane ... >
		///			<!-- This is where the serializers for embedded elements and child properties will serialize their information.-->
		///		</actorSwimLane>
		///	</container>
		///	The Write method is also responsible for writing the start/end tag of its corresponding element,
		///	i.e. "&lt;ActorSwimLane&gt" is written before the first attribute or element and "&lt/ActorSwimLane&gt;" is written before returning.
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="element">ModelElement with the current information for the element</param>
		/// <param name="writer">XmlWriter to write the information for the element</param>
		/// <param name="rootElementSettings">DslVersion information</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			#region Parameter Validation

			if (null == serializationContext)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (null == element)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (null == writer)
			{
				throw new global::System.ArgumentNullException("writer");
			}

			#endregion // Parameter Validation

			// The following is the default implementation of the writing process:

			// First write the tag that represents this class.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// The schema namespace is applied only when settings carry one. These settings are
				// passed mainly for the root element, and nested elements then inherit the
				// namespace from the writer.
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			// Write version information if it exists
			if (rootElementSettings != null)
			{
				if (rootElementSettings.Version != null)
				{
					// The version is always written with four components, for example 1.0.0.0.
					// Version.ToString(4) throws when the version defines fewer than four.
					writer.WriteAttributeString(
						"dslVersion",
						rootElementSettings.Version.ToString(4));
				}
			}

			// Custom separate handling (not part of the base behavior) for Id properties
			writer.WriteAttributeString("Id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));

			// Next serialize any attribute-based properties.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Next serialize any custom elements.
			// Note: In addition to serialization outgoing/incoming element references
			// (IElementReferenceSerializer.Read) and embedded child model elements
			// (IEmbeddedElementSerializer.Read) the custom serializer for the element
			// should read in any child properties of the element itself.
			if (!serializationContext.Result.Failed)
			{
				// Child elements are skipped once the result has failed, but the end tag below is
				// still written so the XML stays balanced.
				this.WriteElements(serializationContext, element, writer);
			}
			// Finish by ending the element that represents this class.
			writer.WriteEndElement();
		}
		#endregion
		#region CalculateQualifiedName method
		/// <summary>
		/// Calculates a Qualified name for the instance. This is only called if element isn't already on a map.
		/// When specified as a moniker-able element, this method will be called to create
		/// the moniker based on the element to write as a moniker.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory</param>
		/// <param name="element">ModelElement for which the xml instance is needed</param>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Parameter Validation

			if (null == directory)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (null == element)
			{
				throw new global::System.ArgumentNullException("element");
			}

			#endregion // Parameter Validation

			// A non-swimlane element makes the cast yield null, so callers must pass an
			// ActorSwimLane.
			ActorSwimLane elementToSerialize = element as ActorSwimLane;
			// This uses the same "D" layout that CreateMonikerInstance normalises to, so written
			// and read keys match. Changing either side alone breaks moniker resolution.
			return elementToSerialize.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
		}
		#endregion
		#region GetMonikerQualifier method
		/// <summary>
		/// Gets the "Qualifier" of a moniker for the instance.
		/// This does nothing for the class ActorSwimLane and returns an empty qualifier.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory</param>
		/// <param name="element">ModelElement for which the xml instance is needed</param>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Parameter Validation

			if (null == directory)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (null == element)
			{
				throw new global::System.ArgumentNullException("element");
			}

			#endregion // Parameter Validation

			// Swimlane monikers carry no qualifier. The Id alone identifies the element.
			return string.Empty;
		}
		#endregion
	}
	
	/// <summary>
	/// Declarative serialization for the CommentConnector class.
	/// </summary>
	public class CommentConnectorSerializer : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShapeSerializer
	{
		#region Fields
		/// <summary>
		/// Map from Xml tags to the domain classes derived from CommentConnector.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Map from moniker tags to the domain classes derived from CommentConnector.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion
		#region Constructor
		/// <summary>
		/// CommentConnectorSerializer Constructor
		/// </summary>
		public CommentConnectorSerializer()
			: base()
		{
		}
		#endregion
		#region XmlTagName
		/// <summary>
		/// Get the Xml Tag associated with the CommentConnector class.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is the tag TryCreateInstance compares against. Derived connectors are found
				// through their own serializers' tags.
				return "commentConnector";
			}
		}
		#endregion
		#region MonikerName
		/// <summary>
		/// Moniker name
		/// </summary>
		public override string MonikerTagName { [global::System.Diagnostics.DebuggerStepThrough] get { return string.Empty; } }
		#endregion
		#region MonikerAttributeName
		/// <summary>
		/// Moniker attribute name
		/// </summary>
		public override string MonikerAttributeName { [global::System.Diagnostics.DebuggerStepThrough] get { return string.Empty; } }
		#endregion
		#region Read method
		/// <summary>
		/// This method performs the deserialization of a CommentConnector instance. When this method is called the reader will be
		/// positioned at the XmlElement corresponding to the Xml tag from the XmlTagName method.
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="element">ModelElement with the current information for the element</param>
		/// <param name="reader">XmlReader to read the information for the element</param>
		/// <remarks>
		/// The layout of the Xml will look as follows, with the reader positioned at the start of the CommentConnector element:
		/// Any corresponding ElementReferences, EmbeddedElements, and properties will be specified here.
		///<commentConnector ... >
		///  <!-- This is the element reference to the CommentLocalComponent class.-->
		///  <elementreference ... />
		///  <!-- This is the element reference to the SerializationBehavior class.-->
		///  <elementreference ... />
		///  <!-- This is where the serializers for embedded elements and child properties will serialize their information.-->
		///</commentConnector>
		///The Read method is also responsible for reading the end tag of its corresponding element, i.e. "&lt;/commentConnector&gt" is read before returning.
		/// </remarks>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			#region Parameter Validation

			if (null == serializationContext)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (null == element)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (null == reader)
			{
				throw new global::System.ArgumentNullException("reader");
			}

			#endregion // Parameter Validation

			// The following is the default implementation of the reading process:

			// First read in any attribute-based properties.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Next serialize any custom elements.
			// Note: In addition to serialization outgoing/incoming element references
			// (IElementReferenceSerializer.Read) and embedded child model elements
			// (IEmbeddedElementSerializer.Read) the custom serializer for the element
			// should read in any child properties of the element itself.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Skipping to the first child happens only for a non-empty element.
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

				// The same loop applies to connectors: known children are read, anything left on
				// an element counts as unexpected.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
				{
					this.ReadElements(serializationContext, element, reader);

					// An unexpected child is reported and skipped whole, including any nested
					// elements.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						global::dorbevo.Modelling.ActivityDiagram.ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

						// Skip the unexpected element ***and any subelement that it might have***.
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
			// Skip past the end tag.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		#endregion
		#region TryCreateInstance
		/// <summary>
		/// Method to create an instance during serialization, based on the Xml tag that is found when deserializing.
		/// Checks the Xml tag from the reader to see if it matches the Xml tag representing the CommentConnector. If so,
		/// then delegate instance creation to another method. Otherwise, delegate instance creation to the correct serializer.
		/// Due to the way serialization works, there are actual two checks to see if the reader is positioned at the correct
		/// Xml element. The first is at the level of Serializer/SerializationBehavior.Read. For example, the 
		/// GenericSerializer class will check its DomainSerializer's to determine whether one of them can properly deserialize the
		/// current XmlReader element. The second check is done here. These checks to ensure that the reader is at the right
		/// spot are required because of the mechanism by which derived classes are deserialized. Normally, a call to CreateInstance
		/// would have sufficed. However, because derived classes are serialized with the same tag as their base, it is
		/// necessary to have another check to ensure that the correct method for creating the instance is called.
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="reader">XmlReader to check and see if it has a matching Xml tag for this class</param>
		/// <param name="partition">Partition to create the instance in</param>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Parameter Validation

			if (null == serializationContext)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (null == reader)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (null == partition)
			{
				throw new global::System.ArgumentNullException("partition");
			}

			#endregion // Parameter Validation

			// The following is the default implementation of the creation process:

			// See if the reader is in the correct place to deserialize this element.
			global::Microsoft.VisualStudio.Modeling.ModelElement newElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;

				// Check the name of the tag to see if it corresponds to this class.
				if (string.Compare(xmlTagName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					newElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					// This else clause handles checking XmlTags of derived classes
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo commentConnectorDerivedClassDomainClassInfo;
					// Tags that are neither this class's nor a registered descendant's return
					// null.
					if (derivedClasses.TryGetValue(xmlTagName, out commentConnectorDerivedClassDomainClassInfo) && commentConnectorDerivedClassDomainClassInfo != null)
					{
						// The derived serializer creates the instance, so the derived class is
						// what gets built.
						global::dorbevo.Modelling.ActivityDiagram.CommentConnectorSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(commentConnectorDerivedClassDomainClassInfo.Id) as global::dorbevo.Modelling.ActivityDiagram.CommentConnectorSerializer;
						newElement = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newElement;
		}
		/// <summary>
		/// Method to create an instance, based on the CommentConnector itself.
		/// If CreateInstance is called on the same serializer that the reader is positioned at,
		/// then it must be a serializer for the CommentConnector class or one of its base classes. For example,
		/// a BaseWithoutTag would not be able to deserialize correctly when positioned to
		/// <derived>...</derived>, because base classes do not know of the derived class (unless there is a generic serializer).
		/// Due to the current mechanisms of Serialization, it is not possible to "CreateInstance" of an CommentConnector class
		/// if the reader is positioned at an "CommentConnector" xml element. In this case, "CreateInstance" may be called on a
		/// CommentConnector serializer unknowingly using the base serializer! As a result, the serializer needs to figure
		/// reader positioned at within this function. Additionally when deserializing relationships, a relationship serializer
		/// will call "CreateInstance" on one of its roles. This is mechanism is commonly used linking in references to elements that should be
		/// tied into a graphical relationship (ie. a Comment that refers to two shapes. The comment must be placed, then the comment link
		/// must be created to refer to the correct locations).
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="reader">XmlReader containing information about the element to be created</param>
		/// <param name="partition">Partition to put the element in</param>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// No stored identifier is read for a connector, unlike the swimlane, whose Id
			// attribute is restored. A connector loaded twice from the same file does not get the
			// same stored Id from it.
			return new CommentConnector(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[]{});
		}
		/// <summary>
		/// Helper method for constructing a map from Xml Tags to Domain Classes
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// The comparer must match the culture-based tag comparison used in TryCreateInstance.
			derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(CommentConnector.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = baseDomainClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDerivedClasses)
				{
					global::System.Type derivedType = derivedClass.ImplementationClass;
					// Only process derivations that are actual used classes (are not abstract)
					if (!derivedType.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedClassSerializer != null)
						{
							string xmlTagName = derivedClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Add throws if two concrete descendants declare the same tag.
								derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion
		#region TryCreateMonikerInstance
		/// <summary>
		/// Method to create an moniker instance during serialization, based on the Xml tag that is found when deserializing.
		/// Checks the Xml tag from the reader to see if it matches the Xml tag representing the CommentConnector. If so, then delegate instance creation to another method.
		/// Otherwise, delegate instance creation to the correct serializer.
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="reader">XmlReader to check and see if it has a matching Xml tag for this class</param>
		/// <param name="sourceRolePlayer">ModelElement that plays the source role for the containment relationship 
		/// for this moniker</param>
		/// <param name="relDomainClassId">Id of the containment relationship that will link the moniker with the
		/// element corresponding to it when serialization is complete</param>
		/// <param name="partition">Partition to create the moniker in</param>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Parameter Validation

			if (null == serializationContext)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (null == reader)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (null == sourceRolePlayer)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (null == partition)
			{
				throw new global::System.ArgumentNullException("partition");
			}

			#endregion // Parameter Validation

			#region TryCreateMonikerInstance Procedure
			// First we will check to see if this is the correct serializer for
			// the reader, and if not, it will locate the right one for it.
			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;

				// Check the name of the tag to see if it corresponds to this class.
				if (string.Compare(xmlTagName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					// This else clause handles checking XmlTags of derived classes
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo commentConnectorDerivedClassDomainClass;
					// Because this class's moniker tag is empty, every real moniker tag goes
					// through this lookup of descendants' moniker tags.
					if (derivedClassMonikers.TryGetValue(xmlTagName, out commentConnectorDerivedClassDomainClass) && commentConnectorDerivedClassDomainClass != null)
					{
						global::dorbevo.Modelling.ActivityDiagram.CommentConnectorSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(commentConnectorDerivedClassDomainClass.Id) as global::dorbevo.Modelling.ActivityDiagram.CommentConnectorSerializer;
						moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
			#endregion
		}
		/// <summary>
		/// Method to create an instance, based on the CommentConnector itself.
		/// If CreateInstance is called on the same serializer that the reader is positioned at,
		/// then it must be a serializer for the CommentConnector class or one of its base classes. For example,
		/// a BaseWithoutTag would not be able to deserialize correctly when positioned to
		/// <derived>...</derived>, because base classes do not know of the derived class (unless there is a generic serializer).
		/// Due to the current mechanisms of Serialization, it is not possible to "CreateInstance" of an CommentConnector class
		/// if the reader is positioned at an "CommentConnector" xml element. In this case, "CreateInstance" may be called on a
		/// CommentConnector serializer unknowingly using the base serializer! As a result, the serializer needs to figure
		/// reader positioned at within this function. Additionally when deserializing relationships, a relationship serializer
		/// will call "CreateInstance" on one of its roles. This is mechanism is commonly used linking in references to elements that should be
		/// tied into a graphical relationship (ie. a Comment that refers to two shapes. The comment must be placed, then the comment link
		/// must be created to refer to the correct locations).
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="reader">XmlReader to read the xml to be deserialized from.</param>
		/// <param name="sourceRolePlayer">ModelElement that plays the source role for the containment relationship 
		/// for this moniker</param>
		/// <param name="relDomainClassId">Id of the containment relationship that will link the moniker with the
		/// element corresponding to it when serialization is complete</param>
		/// <param name="partition">Partition to place the new moniker</param>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region CreateMonikerInstance procedure
			// Connectors are never referred to by moniker, so this always throws. MonikerTagName
			// is empty, and an XML element never has an empty local name, so
			// TryCreateMonikerInstance does not reach this call through its own tag check.
			throw new global::System.NotSupportedException();
			#endregion
		}
		/// <summary>
		/// Helper method for constructing a map from Xml Tags to Domain Classes
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Descendants with an empty moniker tag are left out, so a descendant that cannot be
			// referred to never enters the table.
			derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(CommentConnector.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = baseDomainClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDerivedClasses)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedClassSerializer != null)
					{
						string monikerTagName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion
		#region WriteMoniker
		/// <summary>
		/// This method reports that an instance of CommentConnector cannot be serialized as a moniker.
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="element">ModelElement with the current information for the element</param>
		/// <param name="writer">XmlWriter to write the information for the element</param>
		/// <param name="sourceRolePlayer">ModelElement that plays the source role for the containment relationship 
		/// for this moniker</param>
		/// <param name="relSerializer">Relationship serializer for this moniker.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Nothing is written to the writer here. The request is turned into a serialization
			// message, so a reference to a connector shows up in the result instead of as a broken
			// moniker in the file.
			global::dorbevo.Modelling.ActivityDiagram.ActivitySerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "CommentConnector");
		}
		#endregion
		#region Write method
		/// <summary>
		/// This method serializes a CommentConnector instance.
		/// When this method is called the writer will be positioned inside the Xml element corresponding to the element that contains this element.
		/// This method is also responsible for starting and ending the XmlTag that represents it.
		/// The layout of the Xml will look as follows, with the writer positioned somewhere between the Xml start and end tags of the container.
		/// Any corresponding ElementReferences, EmbeddedElements, or properties will be specified here.
		///	<container ... >
		///		<commentConnector ... >
		///			<!-- This is the element reference to the CommentLocalComponent class.-->
		///			<elementreference ... />
		///			<!-- This is the element reference to the SerializationBehavior class.-->
		///			<elementreference ... />
		///			<!-- This is where the serializers for embedded elements and child properties will serialize their information.-->
		///		</commentConnector>
		///	</container>
		///	The Write method is also responsible for writing the start/end tag of its corresponding element,
		///	i.e. "&lt;CommentConnector&gt" is written before the first attribute or element and "&lt/CommentConnector&gt;" is written before returning.
		/// </summary>
		/// <param name="serializationContext">ActivitySerializationContext</param>
		/// <param name="element">ModelElement with the current information for the element</param>
		/// <param name="writer">XmlWriter to write the information for the element</param>
		/// <param name="rootElementSettings">DslVersion information</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			#region Parameter Validation

			if (null == serializationContext)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (null == element)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (null == writer)
			{
				throw new global::System.ArgumentNullException("writer");
			}

			#endregion // Parameter Validation

			// The following is the default implementation of the writing process:

			// First write the tag that represents this class.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// The namespace applies only when the settings provide one.
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			// Write version information if it exists
			if (rootElementSettings != null)
			{
				if (rootElementSettings.Version != null)
				{
					// Version.ToString(4) needs all four components set in the version.
					writer.WriteAttributeString(
						"dslVersion",
						rootElementSettings.Version.ToString(4));
				}
			}

			// Next serialize any attribute-based properties.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Next serialize any custom elements.
			// Note: In addition to serialization outgoing/incoming element references
			// (IElementReferenceSerializer.Read) and embedded child model elements
			// (IEmbeddedElementSerializer.Read) the custom serializer for the element
			// should read in any child properties of the element itself.
			if (!serializationContext.Result.Failed)
			{
				// The same rule applies to connectors: no children after a failure, but the
				// element is still closed.
				this.WriteElements(serializationContext, element, writer);
			}
			// Finish by ending the element that represents this class.
			writer.WriteEndElement();
		}
		#endregion
		#region CalculateQualifiedName method
		/// <summary>
		/// Calculates a Qualified name for the instance. This is only called if element isn't already on a map.
		/// When specified as a moniker-able element, this method will be called to create
		/// the moniker based on the element to write as a moniker.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory</param>
		/// <param name="element">ModelElement for which the xml instance is needed</param>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Parameter Validation

			if (null == directory)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (null == element)
			{
				throw new global::System.ArgumentNullException("element");
			}

			#endregion // Parameter Validation

			// Callers must pass a CommentConnector, since the result of the cast is what is
			// searched for an embedding element.
			CommentConnector elementToSerialize = element as CommentConnector;
			// A connector has no identifier of its own in the file, so its qualified name is
			// borrowed from the element that embeds it, computed by that element's serializer.
			global::Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(elementToSerialize);
			if (embeddingElement != null)
			{
				// The serializer is looked up by the embedding element's runtime domain class, so
				// a derived embedding class supplies its own name.
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elementSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				return elementSerializer.CalculateQualifiedName(directory, embeddingElement);
			}
			// A connector that is not embedded anywhere gets an empty qualified name.
			return string.Empty;
		}
		#endregion
		#region GetMonikerQualifier method
		/// <summary>
		/// Gets the "Qualifier" of a moniker for the instance.
		/// This does nothing for the class CommentConnector and will return the "qualifier" of the classes embedding element.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory</param>
		/// <param name="element">ModelElement for which the xml instance is needed</param>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Parameter Validation

			if (null == directory)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (null == element)
			{
				throw new global::System.ArgumentNullException("element");
			}

			#endregion // Parameter Validation

			CommentConnector elementToSerialize = element as CommentConnector;
			// The qualifier follows the embedding element for the same reason as the qualified
			// name, and is empty when there is none.
			global::Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(elementToSerialize);
			if (embeddingElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elementSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				// The qualifier is delegated the same way as the qualified name.
				return elementSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}
		#endregion
	}
	#endregion // Serialization Behavior
}
#pragma warning restore 1591
