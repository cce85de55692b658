using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ActivityDiagram
{
	#region MergeBranchSerializer class

	/// <summary>
	/// Serializer MergeBranchSerializer for DomainClass MergeBranch.
	/// </summary>
	public class MergeBranchSerializer : global::dorbevo.Modelling.ActivityDiagram.FlowElementSerializer
	{
		#region Declarations

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion

		#region Constructor

		/// <summary>
		/// MergeBranchSerializer Constructor.
		/// </summary>
		public MergeBranchSerializer() : base()
		{
		}

		#endregion

		#region ClassMethods

		/// <summary>
		/// Returns XmlTag name used for classed element. 
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return @"mergeBranch";
			}
		}

		/// <summary>
		/// Returns XmlTag name used for monikers classed element. 
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return @"mergeBranchMoniker";
			}
		}

		/// <summary>
		/// Returns moniker XmlAttribute name used for element. 
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return @"name";
			}
		}

		/// <summary>
		/// Read xml and populate into semantic model instance
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="reader"></param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (reader == null)
				throw new ArgumentNullException("reader");
		
			
			// read xml attributes for properties
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			// An empty element such as <mergeBranch name="x"/> has no children to visit, so the
			// loop is skipped and only the final Skip moves past the tag.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// The loop stops at the first non-element node, which is the parent's end tag once
				// every child has been consumed.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// Try to read child elements
					base.ReadElements(serializationContext, element, reader);
					
					
					// check state of reader, to verify we are on the right element
					if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// Anything that ReadElements leaves unconsumed is reported and skipped so
						// that the loop always advances and cannot spin on the same element.
						ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// skip past end tag
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Attempt to create a semantic model element for this xml element.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");
				
			ModelElement element = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string xmlName = reader.LocalName;
				// Check if xml maps to this class type
				if (string.Compare(xmlName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// create instance of this type
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Check if this xml represents a derived class
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					
					DomainClassInfo derived = null;
					// An unknown tag leaves the result null, which tells the caller that this
					// serializer does not handle the element; no error is reported here.
					if( derivedClasses.TryGetValue(xmlName, out derived) && derived != null)
					{
						// The cast assumes that every serializer registered for a descendant
						// derives from this serializer; CreateInstance is protected, so it is
						// reached through this type.
						MergeBranchSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derived.Id) as MergeBranchSerializer;
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		
		/// <summary>
		/// Create model element instance represented by this xml tag.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new MergeBranch(partition);
		}
		
		/// <summary>
		/// Build lookup table mapping element tags to derived domain classinfo.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(MergeBranch.DomainClassId);
			// Both tables are built on first use from every descendant of the node's domain class,
			// so a derived class registered after the first lookup is never found by this
			// serializer instance.
			ReadOnlyCollection<DomainClassInfo> descendants = domainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo childClassInfo in descendants)
				{
					// abstract types dont have a serializer
					Type type = childClassInfo.ImplementationClass;
					// A descendant is entered in the table only if its implementation class can be
					// instantiated; abstract descendants are skipped before their serializer is
					// requested.
					if (!type.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(childClassInfo.Id);
						if (derivedSerializer != null)
						{
							string xmlTagName = derivedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Dictionary.Add throws if two derived serializers return the same
								// tag, so every descendant needs a distinct XmlTagName.
								this.derivedClasses.Add(xmlTagName, childClassInfo);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Attempt to create a semantic model element moniker for this xml element.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			if (partition == null)
				throw new ArgumentNullException("partition");
				
			Moniker moniker = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string xmlName = reader.LocalName;
				// Check if xml maps to this class type
				if (string.Compare(xmlName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// create instance of this type
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Check if this xml represents a derived class
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					
					DomainClassInfo derived = null;
					if( derivedClassMonikers.TryGetValue(xmlName, out derived) && derived != null)
					{
						MergeBranchSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derived.Id) as MergeBranchSerializer;
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		
		/// <summary>
		/// Create model element moniker instance represented by this xml tag.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The reference is read from the "name" attribute and unescaped before it is resolved;
			// a missing attribute gives null and is reported below.
			string monikerUri = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			
			// check for empty moniker reference id type, skip tag if found
			if (string.IsNullOrEmpty(monikerUri))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				// Returning null makes the caller drop this reference, while the message records
				// the problem in the serialization result.
				return null;
			}
		
			// This assumes that the relationship id always maps to a relationship serializer; the
			// link serializer decides how the string resolves to a MergeBranch.
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, MergeBranch.DomainClassId, monikerUri, partition.Store);
			
			//set document locator
			moniker.Location = serializationContext.Location;
			
			//set xml line info
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			// Line info is available only when the reader implements IXmlLineInfo; otherwise the
			// moniker keeps no position.
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			
			return moniker;
		}
		
		/// <summary>
		/// Build lookup table mapping element tags to moniker derived domain classinfo.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(MergeBranch.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = domainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo childClassInfo in descendants)
				{
					// Unlike the element table, this loop does not skip abstract descendants,
					// because a reference may point at an abstract type whose concrete instance is
					// resolved later.
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(childClassInfo.Id);
					if (derivedSerializer != null)
					{
						string monikerTagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// Dictionary.Add throws if two descendants share a moniker tag, so
							// moniker tag names must be unique across the hierarchy.
							this.derivedClassMonikers.Add(monikerTagName, childClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write semantic model information as xml moniker
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null)
				throw new ArgumentNullException("relSerializer");
			
			// The reference text comes from the relationship serializer, so it matches what
			// MonikerizeReference accepts on read.
			string monikerUri = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerUri);
			writer.WriteEndElement();
		}
		
		
		/// <summary>
		/// Write semantic model instance as xml
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");
			
			// write root element
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			
			// write version number of instance
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
				
			// write out all properties as xml attributes
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			
			// write elements only if there were no problems writing attributes
			if (!serializationContext.Result.Failed)
				base.WriteElements(serializationContext, element, writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculate the qualified name of an element
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
				
			// The cast with as followed by member access means that passing a non-MergeBranch
			// element fails at the Name read rather than with an argument error.
			MergeBranch semanticModelElement = element as MergeBranch;
			
			// element name
			string name = semanticModelElement.Name;
		
			// name of logical parent element, if any
			string monikerQualifier = null;
			// The owning actor acts as the logical parent; its own serializer supplies its
			// qualified name, so qualification recurses up the ownership chain.
			ModelElement logicalParent = semanticModelElement.Actor;
			if (logicalParent != null)
			{
				DomainClassXmlSerializer logicalParentSerializer = directory.GetSerializer(logicalParent.GetDomainClass().Id);
				monikerQualifier = logicalParentSerializer.CalculateQualifiedName(directory, logicalParent);
			}
			
			// Without an actor the name is rooted, for example "/Decision1". A fully qualified
			// actor name such as "/Lane1" gives "/Lane1/Decision1"; an unqualified "Lane1" gets a
			// leading slash, giving "/Lane1/Decision1".
			if (string.IsNullOrEmpty(monikerQualifier))
				return string.Format(CultureInfo.CurrentCulture, "/{0}", name);
			else if (SimpleMonikerResolver.IsFullyQualified(monikerQualifier))
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", monikerQualifier, name);
			else
				return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", monikerQualifier, name);
		}
		
		/// <summary>
		/// Calculate the qualifier through moniker of an element
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
				
			MergeBranch semanticModelElement = element as MergeBranch;
			
			// name of logical parent element, if any
			ModelElement logicalParent = semanticModelElement.Actor;
			// The qualifier is taken from the owning actor; a node with no actor has an empty
			// qualifier.
			if (logicalParent != null)
			{
				DomainClassXmlSerializer logicalParentSerializer = directory.GetSerializer(logicalParent.GetDomainClass().Id);
				return logicalParentSerializer.GetMonikerQualifier(directory, logicalParent);
			}
			
			return string.Empty;
		}
		
		#endregion
		
	}
	#endregion
	#region SynchronizationSerializer class

	/// <summary>
	/// Serializer SynchronizationSerializer for DomainClass Synchronization.
	/// </summary>
	public class SynchronizationSerializer : global::dorbevo.Modelling.ActivityDiagram.FlowElementSerializer
	{
		#region Declarations

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion

		#region Constructor

		/// <summary>
		/// SynchronizationSerializer Constructor.
		/// </summary>
		public SynchronizationSerializer() : base()
		{
		}

		#endregion

		#region ClassMethods

		/// <summary>
		/// Returns XmlTag name used for classed element. 
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return @"synchronization";
			}
		}

		/// <summary>
		/// Returns XmlTag name used for monikers classed element. 
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return @"synchronizationMoniker";
			}
		}

		/// <summary>
		/// Returns moniker XmlAttribute name used for element. 
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return @"name";
			}
		}

		/// <summary>
		/// Read xml and populate into semantic model instance
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="reader"></param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (reader == null)
				throw new ArgumentNullException("reader");
		
			
			// read xml attributes for properties
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// Try to read child elements
					base.ReadElements(serializationContext, element, reader);
					
					
					// check state of reader, to verify we are on the right element
					if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ActivitySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// skip past end tag
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Attempt to create a semantic model element for this xml element.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");
				
			ModelElement element = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string xmlName = reader.LocalName;
				// Check if xml maps to this class type
				if (string.Compare(xmlName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// create instance of this type
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Check if this xml represents a derived class
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					
					DomainClassInfo derived = null;
					// An unknown tag returns null, meaning that this serializer does not handle
					// the element.
					if( derivedClasses.TryGetValue(xmlName, out derived) && derived != null)
					{
						// The cast assumes that every serializer registered for a descendant
						// derives from SynchronizationSerializer.
						SynchronizationSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derived.Id) as SynchronizationSerializer;
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		
		/// <summary>
		/// Create model element instance represented by this xml tag.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Synchronization(partition);
		}
		
		/// <summary>
		/// Build lookup table mapping element tags to derived domain classinfo.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Synchronization.DomainClassId);
			// Both tables are built on first use from every descendant of Synchronization, so a
			// derived class registered after the first lookup is never found by this serializer
			// instance.
			ReadOnlyCollection<DomainClassInfo> descendants = domainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo childClassInfo in descendants)
				{
					// abstract types dont have a serializer
					Type type = childClassInfo.ImplementationClass;
					if (!type.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(childClassInfo.Id);
						if (derivedSerializer != null)
						{
							string xmlTagName = derivedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Dictionary.Add throws if two derived serializers return the same
								// tag, so every descendant needs a distinct XmlTagName.
								this.derivedClasses.Add(xmlTagName, childClassInfo);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Attempt to create a semantic model element moniker for this xml element.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			if (partition == null)
				throw new ArgumentNullException("partition");
				
			Moniker moniker = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string xmlName = reader.LocalName;
				// Check if xml maps to this class type
				if (string.Compare(xmlName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// create instance of this type
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Check if this xml represents a derived class
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					
					DomainClassInfo derived = null;
					if( derivedClassMonikers.TryGetValue(xmlName, out derived) && derived != null)
					{
						SynchronizationSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derived.Id) as SynchronizationSerializer;
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		
		/// <summary>
		/// Create model element moniker instance represented by this xml tag.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A missing or empty "name" attribute is reported, and the reference is dropped by
			// returning null.
			string monikerUri = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			
			// check for empty moniker reference id type, skip tag if found
			if (string.IsNullOrEmpty(monikerUri))
			{
				ActivitySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
		
			// The relationship serializer resolves the reference string to a Synchronization
			// within the store.
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Synchronization.DomainClassId, monikerUri, partition.Store);
			
			//set document locator
			moniker.Location = serializationContext.Location;
			
			//set xml line info
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			// Position is recorded only when the reader implements IXmlLineInfo.
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			
			return moniker;
		}
		
		/// <summary>
		/// Build lookup table mapping element tags to moniker derived domain classinfo.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Synchronization.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = domainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo childClassInfo in descendants)
				{
					// Abstract descendants are not skipped here, because a reference may name an
					// abstract type.
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(childClassInfo.Id);
					if (derivedSerializer != null)
					{
						string monikerTagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							this.derivedClassMonikers.Add(monikerTagName, childClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write semantic model information as xml moniker
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null)
				throw new ArgumentNullException("relSerializer");
			
			string monikerUri = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerUri);
			writer.WriteEndElement();
		}
		
		
		/// <summary>
		/// Write semantic model instance as xml
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");
			
			// write root element
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			
			// write version number of instance
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
				
			// write out all properties as xml attributes
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			
			// write elements only if there were no problems writing attributes
			if (!serializationContext.Result.Failed)
				base.WriteElements(serializationContext, element, writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculate the qualified name of an element
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
				
			Synchronization semanticModelElement = element as Synchronization;
			
			// element name
			string name = semanticModelElement.Name;
		
			// name of logical parent element, if any
			string monikerQualifier = null;
			// The owning actor is the logical parent, so qualification recurses through its
			// serializer.
			ModelElement logicalParent = semanticModelElement.Actor;
			if (logicalParent != null)
			{
				DomainClassXmlSerializer logicalParentSerializer = directory.GetSerializer(logicalParent.GetDomainClass().Id);
				monikerQualifier = logicalParentSerializer.CalculateQualifiedName(directory, logicalParent);
			}
			
			// For example, with no actor the result is "/Sync1", and with actor "/Lane1" the
			// result is "/Lane1/Sync1".
			if (string.IsNullOrEmpty(monikerQualifier))
				return string.Format(CultureInfo.CurrentCulture, "/{0}", name);
			else if (SimpleMonikerResolver.IsFullyQualified(monikerQualifier))
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", monikerQualifier, name);
			else
				return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", monikerQualifier, name);
		}
		
		/// <summary>
		/// Calculate the qualifier through moniker of an element
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
				
			Synchronization semanticModelElement = element as Synchronization;
			
			// name of logical parent element, if any
			ModelElement logicalParent = semanticModelElement.Actor;
			// A Synchronization with no actor has an empty qualifier.
			if (logicalParent != null)
			{
				DomainClassXmlSerializer logicalParentSerializer = directory.GetSerializer(logicalParent.GetDomainClass().Id);
				return logicalParentSerializer.GetMonikerQualifier(directory, logicalParent);
			}
			
			return string.Empty;
		}
		
		#endregion
		
	}
	#endregion
	
}
