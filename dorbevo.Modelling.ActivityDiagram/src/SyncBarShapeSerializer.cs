/*
 * Reads and writes SyncBarShape diagram elements as XML, with each element identified by a Guid
 * held in an "Id" attribute. When loading, TryCreateInstance and TryCreateMonikerInstance compare
 * the current element's local name with this class's own tag names. If neither matches, they look
 * the name up in tables of descendant domain classes, built on first use, and hand creation to
 * that class's serializer. Read consumes the attributes and then the child elements, reporting and
 * skipping any element it does not recognise. When saving, Write emits the element with its Id,
 * properties and children, and WriteMoniker emits a reference whose key is the element's Guid from
 * CalculateQualifiedName.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace dorbevo.Modelling.ActivityDiagram
{
	#region SyncBarShapeSerializationBehavior
	public class SyncBarShapeSerializer : NodeShapeSerializer {
		#region Private Fields
		/// <summary>
		/// Stays null until TryCreateInstance first meets a tag other than XmlTagName. It maps the
		/// XML tag names of non-abstract descendant classes to their class info, and it uses the
		/// same culture-sensitive comparison as the tag check in TryCreateInstance.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// The moniker counterpart of derivedClasses, filled lazily by
		/// ConstructDerivedClassMonikersLookupTable and keyed by each descendant serializer's
		/// MonikerTagName.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion

		#region Constructor
		/// <summary>
		/// Public constructor.
		/// </summary>
		public SyncBarShapeSerializer()
			: base() {
		}
		#endregion

		#region Public Properties
		
		/// <summary>
		///	Returns the XML tag name used to serialize this class.
		/// </summary>
		public override string XmlTagName {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				return "syncBarShape";
			}
		}

		/// <summary>
		/// The XML tag name used to serialize monikers of this type
		/// </summary>
		public override string MonikerTagName {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				return "syncBarShapeMoniker";
			}
		}

		/// <summary>
		/// The XML attribute name used to serialize the moniker value of this type
		/// </summary>
		public override string MonikerAttributeName {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				// CreateInstance and Write also hard-code "Id" for the element's own attribute, so
				// moniker references and element identifiers use the same attribute name.
				return "Id";
			}
		}
		#endregion

		#region Method used to implement customized deserialization
		
		/// <summary>
		/// Implements <see cref="DomainClassXmlSerializer.Read"/>
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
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
			// Attributes are read while the reader is still on the start tag, before any move into
			// the children.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// We expect the reader to be at the first child, if there are any
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Moves the reader past the start tag so that ReadElements sees the first child.
				SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// ReadElements consumes the children it recognises. If it stops on another
					// element, that element is unexpected: it is reported and skipped so the loop
					// always makes progress instead of stalling on the same node.
					ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Moves past the rest of this element, whether empty or not, so the caller's reader
			// ends up after it.
			SerializationUtilities.Skip(reader);
		}
		#endregion

		#region Methods to support serialization of derived classes
		#region TryCreateInstance method

		/// <summary>
		/// Checks for overrides, creates new derived class instances
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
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
			ModelElement newObject = null;
			// Any earlier failure, or a reader that is not on an element, makes this return null
			// without creating anything.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// An exact match on "syncBarShape" creates a SyncBarShape directly. Any other name
				// may belong to a derived class.
				if(string.Compare(elementName,  this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newObject = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if(derivedClasses == null)
					{
						// Built once per serializer instance and reused by later calls.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					// An unknown tag leaves newObject null, so the caller learns that this
					// serializer cannot create the element.
					if(derivedClasses.TryGetValue(elementName, out derivedClass) && derivedClass != null)
					{
						// The as cast succeeds only when the descendant's serializer derives from
						// SyncBarShapeSerializer.
						SyncBarShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as SyncBarShapeSerializer; 
						newObject = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newObject;
		} // end of TryCreateInstance() method


		#region CreateInstance method

		/// <summary>
		/// Creates a new Instance
		/// </summary>
		protected override ModelElement CreateInstance( SerializationContext serializationContext, XmlReader reader, Partition partition )
		{
			// A missing or empty Id does not stop loading: a fresh Guid is generated and MissingId
			// is reported. A malformed value such as "abc" makes the Guid constructor throw
			// FormatException, which is reported through InvalidPropertyValue and yields null.
			string elementIdString = reader.GetAttribute("Id");
			Guid elementId;
			try
			{
				if (String.IsNullOrEmpty(elementIdString))
				{
					elementId = Guid.NewGuid();
                    ActivitySerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, elementId);
				}
				else
				{
					elementId = new Guid( elementIdString );
				}
	
				// The parsed or generated Guid becomes the new element's identity through the Id
				// property assignment.
				return new SyncBarShape( partition, 
						new PropertyAssignment(ElementFactory.IdPropertyAssignment, elementId )
				);
			}
			catch( ArgumentNullException )
			{
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), elementIdString);
                return null;
			}
			catch( System.FormatException )
			{
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), elementIdString);
                return null;
			}
			catch( System.OverflowException )
			{
                ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), elementIdString);
                return null;
			}
		}

		#endregion

		/// <summary>
		/// Initializes the Hashtable used by the serializer behavior, when it needs to determine whether the current element is a root element in this custom serializer
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Uses the same culture-sensitive comparer as the string.Compare call that selects
			// this path.
			derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
	
			DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(SyncBarShape.DomainClassId);
			// Covers every descendant of SyncBarShape at any depth, not only direct subclasses.
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = rootDomainClass.AllDescendants;
			if(derivedDomainClasses != null) 
			{
				foreach (DomainClassInfo derivedDomainClass in derivedDomainClasses)
				{
					Type type = derivedDomainClass.ImplementationClass;

					// Abstract classes are left out because no element of them could be created
					// from a tag.
					if (!type.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id); 
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							if(!String.IsNullOrEmpty(tagName) )
							{
								// Add throws if two descendant serializers report the same tag
								// name.
								derivedClasses.Add(tagName, derivedDomainClass);
							}
						}
					}
				}
			}
		}
		#endregion
		#endregion

		#region Methods to support creation of monikers for derived classes
		/// <summary>
		/// Checks for overrides, creates new derived class monikers
		/// </summary>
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
			Moniker newObject = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// An exact match on "syncBarShapeMoniker" builds the moniker here. Other tags go
				// through the derived-class moniker table.
				if(string.Compare(elementName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					newObject = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if(derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if(derivedClassMonikers.TryGetValue(elementName, out derivedClass) && derivedClass != null)
					{
						SyncBarShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as SyncBarShapeSerializer; 
						newObject = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return newObject;
		} // end of TryCreateMonikerInstance() method
  		#region CreateMonikerInstance

		/// <summary>
		/// Creates a new Moniker instance
		/// </summary>
		protected override Moniker CreateMonikerInstance( SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition ) 
		{
			// The attribute value is unescaped before validation. A missing or empty value is
			// reported through MissingMoniker and yields null.
			string key = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (String.IsNullOrEmpty(key))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			// Validate key data
			try
			{
				// Must be a valid Guid
				Guid newId = new Guid(key);
				// Puts the key into canonical hyphenated form, so a value written with braces or
				// in another accepted Guid format gives the same 36-character key that
				// CalculateQualifiedName writes.
				key = newId.ToString("D", CultureInfo.CurrentCulture);
				// The key combines the Guid, the relationship's domain class and SyncBarShape's
				// domain class.
				Moniker moniker = new Moniker(new MonikerKey(key, relDomainClassId, SyncBarShape.DomainClassId, partition.Store), partition.Store);
				// Records the file location and, when the reader supplies it, the line and column,
				// so that diagnostics about this reference can point at its source position.
				moniker.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;	
			}
			catch(System.FormatException)
			{
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), key);
				return null;
			}
			catch(System.OverflowException)
			{
				ActivitySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), key);
				return null;
			}
		}
		#endregion
		/// <summary>
		/// Initializes the Hashtable used by the serializer behavior, when it needs to determine whether the current element is a root element in this custom serializer
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the element table, this one does not skip abstract descendants, so their
			// moniker tag names are registered as well.
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(SyncBarShape.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = rootDomainClass.AllDescendants;
			if(derivedDomainClasses != null) 
			{
				foreach (DomainClassInfo derivedDomainClass in derivedDomainClasses)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id); 
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if(!String.IsNullOrEmpty(tagName) )
						{
							derivedClassMonikers.Add(tagName, derivedDomainClass);
						}
					}
				}
			}
		}
		#endregion

		#region Method used to customize serialization of elements
		#region WriteMoniker
		/// <summary>
		/// Implements <see cref="DomainClassXmlSerializer.WriteMoniker"/>
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) {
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

			// sourceRolePlayer and relSerializer are only checked for null. The reference is an
			// empty element whose single attribute holds the element's Guid.
			string monikerKey = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString (MonikerAttributeName, monikerKey);
			writer.WriteEndElement();
		}
		#endregion
		#region Write
		/// <summary>
		/// Implements <see cref="DomainClassXmlSerializer.Write"/>
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings) {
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
			// The schema target namespace is applied only when the settings supply a non-empty
			// one. Otherwise the element is written without a namespace.
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// The version is written with four components, for example 1.0.0.0.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			// Written in the hyphenated "D" form, which CreateInstance parses back into the same
			// Guid when the file is loaded.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			// Write the properties as attributes
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Write any children nested inside the property
			if (!serializationContext.Result.Failed)
			{
				// Children are skipped if writing the properties failed. The end tag is still
				// written afterwards, so the output stays well-formed.
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		#endregion
		#endregion

		#region Method used to customize element identifiers
		/// <summary>
		/// Implements <see cref="DomainClassXmlSerializer.CalculateQualifiedName"/>
		/// </summary>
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
            // The qualified name is just the shape's Guid in "D" form, the same value Write puts
            // in the element's Id attribute.
            SyncBarShape instance = element as SyncBarShape;
			return instance.Id.ToString("D", CultureInfo.CurrentCulture);
		}
		/// <summary>
		/// Implements <see cref="DomainClassXmlSerializer.GetMonikerQualifier"/>
		/// </summary>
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
			// No qualifier is added, so the Guid key alone identifies a shape reference.
			return String.Empty;
		}

		#endregion
	}
	#endregion
}
