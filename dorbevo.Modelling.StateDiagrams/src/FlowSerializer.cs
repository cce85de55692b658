using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using XmlException = System.Xml.XmlException;
namespace dorbevo.Modelling.StateDiagrams
{
	#region FlowSerializer
	/// <summary>
	/// Serializes element Flow in DomainModel StateDiagrams. 
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("DslDesigner", 
	  "1.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Diagnostics.CodeAnalysis.SuppressMessage(
	  "Microsoft.Portability", 
	  "CA1903:UseOnlyApiFromTargetedFramework", 
	  MessageId = "System.String.StartsWith(System.String,System.StringComparison)")]
	public class FlowSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		#region constructors
		/// <summary>
		/// Creates a new instance of FlowSerializer.
		/// </summary>
		public FlowSerializer() : base()
		{
		}
		#endregion
		/// <summary>
		/// Gets the XML tag name for this element. 
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return "flow";
			}
		}
		
		#region monikers
		/// <summary>
		/// Gets the tag name to use for a moniker. 
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Gets the name of the moniker attribute. 
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return string.Empty;
			}
		}
        #endregion
        
		#region readers
		/// <summary>
		/// Read the contents of the serialization data element and its children.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The instance of the domain element that we are reading the data for. Also contains the Transaction context containing that instance.</param>
		/// <param name="reader">XmlReader used to read the serialization data.</param>
		public override void Read(
		  SerializationContext serializationContext, 
		  ModelElement element, 
		  XmlReader reader)
		{
			#region Check arguments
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
			#endregion
			// read the properties from the attributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);
            if (!serializationContext.Result.Failed)
            {
				// at this point, the reader is either pointing at the start of an element, 
				// or at the end (empty element)
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// read the linked elements
					// read the target role player
					ReadTargetRolePlayer(serializationContext, element, reader);
					// read the directly owned elements
					while ((!serializationContext.Result.Failed) && !reader.EOF && 
						(reader.NodeType == XmlNodeType.Element))
					{
						ReadElements(serializationContext, element, reader); 
						
						// if we did not read due to a skippable item or any other reason, 
						// report error and skip it
						if (!serializationContext.Result.Failed && !reader.EOF && 
							(reader.NodeType == XmlNodeType.Element))
						{
							global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
                {
					global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Flow");
                }
            }
            SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Read the linked element and create the moniker instance
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The instance of the domain element that we are reading the data for. Also contains the Transaction context containing that instance.</param>
		/// <param name="reader">XmlReader used to read the serialization data.</param>
		protected virtual void ReadTargetRolePlayer(
		  SerializationContext serializationContext, 
		  ModelElement element, 
		  XmlReader reader)
		{
			#region Check arguments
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
			#endregion
			Moniker targetMoniker = null;
			DomainClassXmlSerializer targetSerializer = 
				serializationContext.Directory.GetSerializer(
				  FlowElement.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && 
				(reader.NodeType == XmlNodeType.Element))
			{
				targetMoniker = targetSerializer.TryCreateMonikerInstance(
					serializationContext, reader, ((Flow)element).FlowFrom, 
					global::dorbevo.Modelling.StateDiagrams.Flow.DomainClassId , element.Partition);
				if (targetMoniker != null)
				{
					DomainRoleInfo.SetRolePlayerMoniker(element 
						as ElementLink, Flow.FlowToDomainRoleId, 
						targetMoniker);
					SerializationUtilities.Skip(reader);
					break; // exit loop
				}
				// go to next element
				global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			if(targetMoniker == null)
			{
				global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Flow");
			}
		}
		/// <summary>
		/// Read the properties from serialized element containing additional parameters relevant to anchor.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The instance of the domain element that we are reading the data for. Also contains the Transaction context containing that instance.</param>
		/// <param name="reader">XmlReader used to read the serialization data</param>
		protected virtual void ReadPropertiesFromAttributes(
		  SerializationContext serializationContext, 
		  ModelElement element, 
		  XmlReader reader)
		{
			Flow relInstance = element as Flow;

			#region Read Guard attribute.
			// Do not read if we already encountered errors.
			if (!serializationContext.Result.Failed)
			{
				string persistedGuard = reader.GetAttribute("guard");
				if (persistedGuard != null)
				{
					string persistedGuardValue;
					if (SerializationUtilities.TryGetValue<string>(
						  SerializationUtilities.UnescapeXmlString(
						  persistedGuard), out persistedGuardValue))
					{
						relInstance.Guard = persistedGuardValue;
					}
					else
					{
						global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "guard", typeof(string), persistedGuard);
					}
				}
			}
			#endregion
			#region Read Effect attribute.
			// Do not read if we already encountered errors.
			if (!serializationContext.Result.Failed)
			{
				string persistedEffect = reader.GetAttribute("effect");
				if (persistedEffect != null)
				{
					string persistedEffectValue;
					if (SerializationUtilities.TryGetValue<string>(
						  SerializationUtilities.UnescapeXmlString(
						  persistedEffect), out persistedEffectValue))
					{
						relInstance.Effect = persistedEffectValue;
					}
					else
					{
						global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "effect", typeof(string), persistedEffect);
					}
				}
			}
			#endregion
			#region Read EventAndGuardLabel attribute.
			// Do not read if we already encountered errors.
			if (!serializationContext.Result.Failed)
			{
				string persistedEventAndGuardLabel = reader.GetAttribute("eventAndGuardLabel");
				if (persistedEventAndGuardLabel != null)
				{
					string persistedEventAndGuardLabelValue;
					if (SerializationUtilities.TryGetValue<string>(
						  SerializationUtilities.UnescapeXmlString(
						  persistedEventAndGuardLabel), out persistedEventAndGuardLabelValue))
					{
						relInstance.EventAndGuardLabel = persistedEventAndGuardLabelValue;
					}
					else
					{
						global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "eventAndGuardLabel", typeof(string), persistedEventAndGuardLabel);
					}
				}
			}
			#endregion
			#region Read EffectLabel attribute.
			// Do not read if we already encountered errors.
			if (!serializationContext.Result.Failed)
			{
				string persistedEffectLabel = reader.GetAttribute("effectLabel");
				if (persistedEffectLabel != null)
				{
					string persistedEffectLabelValue;
					if (SerializationUtilities.TryGetValue<string>(
						  SerializationUtilities.UnescapeXmlString(
						  persistedEffectLabel), out persistedEffectLabelValue))
					{
						relInstance.EffectLabel = persistedEffectLabelValue;
					}
					else
					{
						global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "effectLabel", typeof(string), persistedEffectLabel);
					}
				}
			}
			#endregion
			#region Read EventGuardEffectLabel attribute.
			// Do not read if we already encountered errors.
			if (!serializationContext.Result.Failed)
			{
				string persistedEventGuardEffectLabel = reader.GetAttribute("eventGuardEffectLabel");
				if (persistedEventGuardEffectLabel != null)
				{
					string persistedEventGuardEffectLabelValue;
					if (SerializationUtilities.TryGetValue<string>(
						  SerializationUtilities.UnescapeXmlString(
						  persistedEventGuardEffectLabel), out persistedEventGuardEffectLabelValue))
					{
						relInstance.EventGuardEffectLabel = persistedEventGuardEffectLabelValue;
					}
					else
					{
						global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "eventGuardEffectLabel", typeof(string), persistedEventGuardEffectLabel);
					}
				}
			}
			#endregion
		}
		  
		
		/// <summary>
		/// Read the contents of the child element and its children.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The instance of the domain element that we are reading the data for. Also contains the Transaction context containing that instance.</param>
		/// <param name="reader">XmlReader used to read the serialization data</param>
		protected virtual void ReadElements(
		  SerializationContext serializationContext, 
		  ModelElement element, 
		  XmlReader reader)
		{}
	
		#region Create instances
		/// <summary>
		/// Tries to create a DomainClass instance of the given serialization data element<b><i>reader</i></b>.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader used to read the serialization data</param>
		/// <param name="partition">Partition in which the instance is to be created</param>
		/// <returns>Created element instance or null if the data is not of same type as this class.</returns>
		public override ModelElement TryCreateInstance(
		  SerializationContext serializationContext, 
		  XmlReader reader, 
		  Partition partition)
		{
			#region Check arguments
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
			#endregion
			return InternalTryCreateInstance(
				serializationContext, reader, 
				partition, false);
		}
		/// <summary>
		/// Tries to create a derived DomainRelationship instance of the given serialization data element <b><i>reader</i></b>.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader used to read the serialization data</param>
		/// <param name="partition">Partition in which the instance is to be created</param>
		/// <returns>Created element instance or null if the data is not supported.</returns>
		public override ElementLink TryCreateDerivedInstance(
			SerializationContext serializationContext, 
			XmlReader reader, 
			Partition partition)
		{
			#region Check arguments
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
			#endregion
			return InternalTryCreateInstance(
					serializationContext, reader, 
					partition, true) as ElementLink;
		}
		private ModelElement InternalTryCreateInstance(
			SerializationContext serializationContext, 
			XmlReader reader, 
			Partition partition,
			bool derivedTypesOnly)
		{
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && 
				(reader.NodeType == XmlNodeType.Element))
			{
				string tagName = reader.LocalName;
				if (!derivedTypesOnly && (string.Compare(
					tagName, XmlTagName, StringComparison.CurrentCulture) == 0))
				{
					element = CreateInstance(serializationContext, 
						reader, partition);
				}
				else
				{
					if (derivedClasses == null)
					{
						// construct the directory of derived classes
						ConstructDerivedClassesLookupTable(
							serializationContext, 
							partition.DomainDataDirectory);
					}
					DomainClassInfo domainClass = null;
					if (derivedClasses.TryGetValue(
						  tagName, out domainClass))
					{
						if (domainClass != null)
						{
							// found the derived element.
							FlowSerializer typedSerializer = 
								serializationContext.Directory.GetSerializer(
								domainClass.Id) as FlowSerializer;
							element = typedSerializer.CreateInstance(
								serializationContext, reader, partition);
						}
					}
				}
			}
			return element;
		}
		/// <summary>
		/// Create the contained instance
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader used to read the serialization data</param>
		/// <param name="partition">Partition instance in which the instance of Flow is to be created</param>
		/// <returns>Created DomainClass instance</returns>
		protected override ModelElement CreateInstance(
		  SerializationContext serializationContext, 
		  XmlReader reader, 
		  Partition partition)
		{
			RoleAssignment[] roleAssignments = new RoleAssignment[]
				{
					RoleAssignment.CreatePlaceholderRoleAssignment(
						Flow.FlowFromDomainRoleId),
					RoleAssignment.CreatePlaceholderRoleAssignment(
						Flow.FlowToDomainRoleId)
				};
			return new Flow(
				partition, roleAssignments);
	
		}
		#endregion
		#region derived classes
		private void ConstructDerivedClassesLookupTable(
			SerializationContext serializationContext, 
			DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(
				StringComparer.CurrentCulture);
			DomainClassInfo myDomainClassInfo = 
				domainDataDirectory.GetDomainClass(Flow.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = 
				myDomainClassInfo.AllDescendants;
			if (derivedDomainClasses != null)
			{
				foreach(DomainClassInfo info in derivedDomainClasses)
				{
					Type infoImplType = info.ImplementationClass;
					if (!infoImplType.IsAbstract)
					{
						DomainClassXmlSerializer typeSerializer = 
							serializationContext.Directory.GetSerializer(info.Id);
						if (typeSerializer != null)
						{
							String infoTagName = typeSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(infoTagName))
							{
								derivedClasses.Add(infoTagName, info);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Try to create a derived moniker instance
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader used to read the serialization data</param>
		/// <param name="sourceRolePlayer">RolePlayer from which moniker is to be created. This may not be same as the own element if the role is in role-group</param>
		/// <param name="relDomainClassId">DomainRelationship instance to which this moniker instance belongs</param>
		/// <param name="partition">Partition to which this belongs</param>
		/// <returns>Created moniker instance</returns>
		public override Moniker TryCreateMonikerInstance(
			SerializationContext serializationContext, 
			XmlReader reader, 
			ModelElement sourceRolePlayer, 
			Guid relDomainClassId, 
			Partition partition)
		{
			#region Check arguments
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
			#endregion
			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && 
				(reader.NodeType == XmlNodeType.Element))
			{
				string tagName = reader.LocalName;
				if (string.Compare(tagName, MonikerTagName, 
					StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, 
						reader, sourceRolePlayer, relDomainClassId, 
						partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						// construct the directory of derived classes
						ConstructDerivedClassMonikersLookupTable(
							serializationContext, 
							partition.DomainDataDirectory);
					}
					DomainClassInfo domainClass = null;
					if (derivedClassMonikers.TryGetValue(
						  tagName, out domainClass))
					{
						if (domainClass != null)
						{
							// found the derived element.
							FlowSerializer typedSerializer = 
								serializationContext.Directory.GetSerializer(
								domainClass.Id) as FlowSerializer;
							moniker = typedSerializer.
								CreateMonikerInstance(serializationContext, 
								reader, sourceRolePlayer, relDomainClassId, 
								partition);
						}
					}
				}
			}
			return moniker;
		}
		/// <summary>
		/// Create the contained moniker instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader used to read the serialization data</param>
		/// <param name="sourceRolePlayer">RolePlayer from which moniker is to be created. This may not be same as the own element if the role is in role-group</param>
		/// <param name="relDomainClassId">DomainRelationship instance to which this moniker instance belongs</param>
		/// <param name="partition">Partition to which this belongs</param>
		/// <returns>Created moniker instance</returns>
		protected override Moniker CreateMonikerInstance(
			SerializationContext serializationContext, 
			XmlReader reader, 
			ModelElement sourceRolePlayer, 
			Guid relDomainClassId, 
			Partition partition)
		{
			throw new NotSupportedException();
		}
		private void ConstructDerivedClassMonikersLookupTable(
			SerializationContext serializationContext, 
			DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(
				StringComparer.CurrentCulture);
			DomainClassInfo myDomainClassInfo = 
				domainDataDirectory.GetDomainClass(Flow.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = 
				myDomainClassInfo.AllDescendants;
			if (derivedDomainClasses != null)
			{
				foreach(DomainClassInfo info in derivedDomainClasses)
				{
					DomainClassXmlSerializer typeSerializer = 
						serializationContext.Directory.GetSerializer(info.Id);
					if (typeSerializer != null)
					{
						String infoMonikerTagName = typeSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(infoMonikerTagName))
						{
							derivedClassMonikers.Add(infoMonikerTagName, info);
						}
					}
				}
			}
		}	
		#endregion
		#endregion
		#region Write monikers
		/// <summary>
		/// Writes a moniker of a relationship given a DomainRelationship and serialization data element.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The instance of the domain element that we are reading the data for. Also contains the Transaction context containing that instance.</param>
		/// <param name="writer">XmlWriter used to write the serialization data</param>
		/// <param name="sourceRolePlayer">RolePlayer from which moniker is to be written. This may not be same as the own element if the role is in role-group</param>
		/// <param name="relSerializer">Relationship serializer calling</param>
		public override void WriteMoniker(
		  SerializationContext serializationContext, 
		  ModelElement element, 
		  XmlWriter writer,
		  ModelElement sourceRolePlayer,
		  DomainRelationshipXmlSerializer relSerializer)
		{
			global::dorbevo.Modelling.StateDiagrams.StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Flow");
		}
		#endregion
		#region Write instance
		/// <summary>
		/// Write the custom root element of the serialization data element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The instance of the domain element that we are reading the data for. Also contains the Transaction context containing that instance.</param>
		/// <param name="writer">XmlWriter used to write the serialization data</param>
		/// <param name="rootElementSettings">Root element settings containing the TargetNamespace and Version information of the DSL package for this the instance is being serialized.</param>
		public override void Write(
		  SerializationContext serializationContext, 
		  ModelElement element, 
		  XmlWriter writer, 
		  RootElementSettings rootElementSettings) 
		{
			#region Check arguments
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
			#endregion
			if (rootElementSettings != null && 
				!string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(
					XmlTagName, 
					rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			// add dslVersion attribute
			if (rootElementSettings != null && 
				rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", 
					rootElementSettings.Version.ToString(4));
			}
			// Write properties as attributes
			WritePropertiesAsAttributes(serializationContext, 
				element, writer);
			// handle the target because it used to hook the source and 
			// the backup instance is null
			{
				ModelElement targetElement = ((Flow)element).FlowTo;
                DomainClassXmlSerializer targetSerializer =
                    serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
				targetSerializer.WriteMoniker(serializationContext,
					targetElement, writer, ((Flow)element).FlowFrom, 
					this);
			}
			// write the own directly contained elements.
            if (!serializationContext.Result.Failed)
            {
                WriteElements(serializationContext, element, writer);
            }
			writer.WriteEndElement(); // end element
		}
		/// <summary>
		/// Write the properties to be written as xml attributes
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The instance of the domain element that we are reading the data for. Also contains the Transaction context containing that instance.</param>
		/// <param name="writer">XmlWriter used to write the serialization data</param>
		protected virtual void WritePropertiesAsAttributes(
		  SerializationContext serializationContext, 
		  ModelElement element, 
		  XmlWriter writer) 
		{
			Flow relInstance = element as Flow;

			#region Write Guard attribute.
            if (!serializationContext.Result.Failed)
            {
				string valueToWriteGuard = relInstance.Guard;
                if (!serializationContext.Result.Failed && (null != valueToWriteGuard))
                {
                    // Optimization: Write attribute only if value is not empty
                    // or if we're configured to write out default values.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue ||
                        string.CompareOrdinal(valueToWriteGuard, string.Empty) != 0)
                    {
                        writer.WriteAttributeString("guard", valueToWriteGuard);
                    }
                }
			}
			#endregion
			#region Write Effect attribute.
            if (!serializationContext.Result.Failed)
            {
				string valueToWriteEffect = relInstance.Effect;
                if (!serializationContext.Result.Failed && (!string.IsNullOrEmpty(valueToWriteEffect)))
                {
					writer.WriteAttributeString("effect", valueToWriteEffect);
				}
			}
			#endregion
			#region Write EventAndGuardLabel attribute.
            if (!serializationContext.Result.Failed)
            {
				string valueToWriteEventAndGuardLabel = relInstance.EventAndGuardLabel;
                if (!serializationContext.Result.Failed && (null != valueToWriteEventAndGuardLabel))
                {
					writer.WriteAttributeString("eventAndGuardLabel", valueToWriteEventAndGuardLabel);
				}
			}
			#endregion
			#region Write EffectLabel attribute.
            if (!serializationContext.Result.Failed)
            {
				string valueToWriteEffectLabel = relInstance.EffectLabel;
                if (!serializationContext.Result.Failed && (null != valueToWriteEffectLabel))
                {
					writer.WriteAttributeString("effectLabel", valueToWriteEffectLabel);
				}
			}
			#endregion
			#region Write EventGuardEffectLabel attribute.
            if (!serializationContext.Result.Failed)
            {
				string valueToWriteEventGuardEffectLabel = relInstance.EventGuardEffectLabel;
                if (!serializationContext.Result.Failed && (null != valueToWriteEventGuardEffectLabel))
                {
					writer.WriteAttributeString("eventGuardEffectLabel", valueToWriteEventGuardEffectLabel);
				}
			}
			#endregion
		}
		  
		
		/// <summary>
		/// Write the elements inside root element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The instance of the domain element that we are reading the data for. Also contains the Transaction context containing that instance.</param>
		/// <param name="writer">XmlWriter used to write the serialization data</param>
		protected virtual void WriteElements(
		  SerializationContext serializationContext, 
		  ModelElement element, 
		  XmlWriter writer) {}
		#endregion
		  
		#region Serialize in-model-references
		/// <summary>
		/// Returns the fully qualfied name segment to use for serialization of a DomainRelationship instance.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory to locate other serializer</param>
		/// <param name="element">DomainRelationship instance</param>
		/// <returns>String value to use as serialization string.</returns>
		public override string CalculateQualifiedName(
		  DomainXmlSerializerDirectory directory, 
		  ModelElement element)
		{
			#region Check element
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion
			Flow relInstance = element as Flow;
			ModelElement sourceRolePlayer = relInstance.FlowFrom;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(
					sourceRolePlayer.GetDomainClass().Id);
				return sourceRolePlayerSerializer.CalculateQualifiedName(
					directory, sourceRolePlayer);
			}
			return string.Empty;
		}
		/// <summary>
		/// Returns the fully qualfied name to serialize as moniker.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory to locate other serializer</param>
		/// <param name="element">DomainRelationship instance</param>
		/// <returns>String value to use as serialization string.</returns>
		public override string GetMonikerQualifier(
		  DomainXmlSerializerDirectory directory, 
		  ModelElement element)
		{
			#region Check element
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion
			Flow relInstance = element as Flow;
			ModelElement sourceRolePlayer = relInstance.FlowFrom;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(
					sourceRolePlayer.GetDomainClass().Id);
				return sourceRolePlayerSerializer.GetMonikerQualifier(
					directory, sourceRolePlayer);
			}
			return string.Empty;
		}
		/// <summary>
		/// Create a moniker for resolving forward references from the given serialized string.
		/// </summary>
		/// <param name="serializationContext">SerializationContext giving context about serialization.</param>
		/// <param name="sourceElement">ModelElement to which the serialized element belongs/</param>
		/// <param name="domainClassId">DomainClass instance to which the moniker element would be bound.</param>
		/// <param name="monikerString">Moniker element serialized string</param>
		/// <param name="store">Store to which the serialized data belongs</param>
		/// <returns>Moniker to be used for forward resolution of the serialized string.</returns>
		public override Moniker MonikerizeReference(
		  SerializationContext serializationContext,
		  ModelElement sourceElement,
		  Guid domainClassId,
		  string monikerString, 
		  Store store)
		{
			#region Check arguments
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new ArgumentNullException("monikerString");
			}
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			#endregion
			MonikerKey key = null;
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				key = new MonikerKey(monikerString, Flow.DomainClassId, 
					domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer sourceSerializer = 
					serializationContext.Directory.GetSerializer(
					sourceElement.GetDomainClass().Id);
				string sourceQualifier = sourceSerializer.GetMonikerQualifier(
					serializationContext.Directory, sourceElement);
				key = new MonikerKey(string.Format(
					CultureInfo.CurrentCulture, "{0}/{1}", 
					sourceQualifier, monikerString), Flow.DomainClassId, 
					domainClassId, store);
			}
			return new Moniker(key, store);
		}
	
		/// <summary>
		/// Call the appropriate serialize given an element which may be involved in many(...)-one relationships.
		/// Default implementation returns the qualified name of the link from the referencing element. 
		/// Derived types can override this to provide additional information like qualifiers.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="sourceElement">Source element from which the link is being serialized.</param>
		/// <param name="targetElement">Target element to which the reference is being serialized.</param>
		/// <returns>Serialized string.</returns>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, 
			ModelElement targetElement)
		{
			#region Check arguments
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
			#endregion
			DomainClassXmlSerializer targetElementSerializer = 
				serializationContext.Directory.GetSerializer(
				targetElement.GetDomainClass().Id);
			string qualifiedNameOfTargetReferenced = targetElementSerializer.CalculateQualifiedName(
				serializationContext.Directory, targetElement);
			string monikerQualifier = targetElementSerializer.GetMonikerQualifier(
				serializationContext.Directory, targetElement);
			if (!string.IsNullOrEmpty(monikerQualifier))
			{
				DomainClassXmlSerializer sourceElementSerializer = 
					serializationContext.Directory.GetSerializer(
					sourceElement.GetDomainClass().Id);
				string sourceElementMonikerQualifier = sourceElementSerializer.GetMonikerQualifier(
					serializationContext.Directory, sourceElement);
				if (string.Compare(monikerQualifier, sourceElementMonikerQualifier, 
					StringComparison.CurrentCulture) == 0)
				{
					// remove qualifier as both are in same DomainModel
					// do not remove if its not a fully qualified name
					string uniqueNameForGivenKind = 
						qualifiedNameOfTargetReferenced.Substring(
						monikerQualifier.Length + 1 /*'/'...this is like soma hard coding from moniker resolver */);
					if (!SimpleMonikerResolver.IsFullyQualified(
						 uniqueNameForGivenKind))
					{
						qualifiedNameOfTargetReferenced = uniqueNameForGivenKind;
					}
				}
			}
			return qualifiedNameOfTargetReferenced;
		}
		#endregion
		#region Overiddden Serializer behaviors
		/// <summary>
		/// Informs if the element creation data has identity information and cross ids serialized.
		/// </summary>
		public override bool SerializesId
		{
			get 
			{
				return false;
			}
		}
			   
		/// <summary>
		/// Gets the property indicating to use a full serialization form.
		/// This is used to override the default optimization behaviour of some in-model serializers which use "../relname".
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
