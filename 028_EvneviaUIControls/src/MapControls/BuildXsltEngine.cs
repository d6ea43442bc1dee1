/*
 * Turns the lines drawn on a MapperPanel into mapping links between data components, then
 * generates an XSLT stylesheet or a conversion protocol schema from the source and target schema
 * trees. StartWrap walks the panel's source node points, function points and target node points in
 * turn. For each point it clears the mapping lists and, for every connecting line, re-adds the
 * component at the other end, found through the adapter that owns that kind of line point. GenXslt
 * saves the XsltGenerator output to a file with an XML declaration. The two GenProtocol overloads
 * wrap the same generator output in a ConversionSchema, written to a file or returned as a string.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using MessageBoxComponent;
using Evnevia.Conversion;
using Evnevia.UI.Controls.MapControls.NodePoints;
using Evnevia.UI.Controls.MapControls.FunctionPoints;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls.LinePoints;

namespace Evnevia.UI.Controls.MapControls
{
	public class BuildXsltEngine
	{
		private MapperPanel mapper = null;
		private NodePointSourceAdapter  nodeSourceAdapter  = null;
		private NodePointTargetAdapter  nodeTargetAdapter  = null;
		private FunctionPointAdapter    functionPointAdapter = null;

		/// <summary>
		/// The three adapters are read from the panel once here and reused by every later wrap
		/// pass.
		/// </summary>
		public BuildXsltEngine(MapperPanel mapper)
		{
			this.mapper = mapper;
			this.nodeSourceAdapter = mapper.NodePointSourceAdapter;
			this.nodeTargetAdapter = mapper.NodePointTargetAdapter;
			this.functionPointAdapter = mapper.FunctionPointAdapter;
		}
		/// <summary>
		/// process logic to wrap node
		/// </summary>
		public void StartWrap()
		{
			// Each pass rebuilds one group of points from the current lines, so calling this again
			// after edits replaces the earlier links rather than adding to them.
			this.WrapSourceNode();
			this.WrapFunctionBox();
			this.WrapTargetNode();
		}

		/// <summary>
		/// wrapping data(to xml attribute string) at source node
		/// </summary>
		private void WrapSourceNode()
		{
			// For each source node, the mapping lists on its MapObject are emptied. Then every
			// line leaving the node adds the component at its far end to TargetMappings of the
			// component taken from the TreeNode.
			foreach(NodePoint nodePoint in this.nodeSourceAdapter.MapPoints)
			{
				((IDataComponent)nodePoint.MapObject).SourceMappings.Clear();
				((IDataComponent)nodePoint.MapObject).TargetMappings.Clear();
				IDataComponent dataComponent = (IDataComponent)nodePoint.TreeNode;
				foreach(LineControl line in nodePoint.LinePoint.Lines)
				{
					LinePoint point = line.TargetPoint;
					// The line's target end decides which adapter holds the matching map point: a
					// node target end is looked up in the target tree, and a function source end
					// in the function boxes. Any other kind of end is skipped.
					if(point is NodePoints.NodeTargetLinePoint)
						dataComponent.TargetMappings.Add((IDataComponent)this.nodeTargetAdapter.MapPoints.GetMapPoint(point).MapObject);
					else if(point is FunctionPoints.FunctionSourceLinePoint)
						dataComponent.TargetMappings.Add((IDataComponent)this.functionPointAdapter.MapPoints.GetMapPoint(point).MapObject);
				}
			}
		}
		/// <summary>
		/// wrapping data(to xml attribute string) at function box
		/// </summary>
		private void WrapFunctionBox()
		{
			foreach(FunctionPoint functionPoint in functionPointAdapter.MapPoints)
			{
				((IDataComponent)functionPoint.MapObject).SourceMappings.Clear();
				((IDataComponent)functionPoint.MapObject).TargetMappings.Clear();
				IDataComponent dataComponent = functionPoint.FunctionBox;

				// Validation XSLT is generated for every function box before its links are
				// collected, whether or not it has any lines.
				functionPoint.FunctionBox.GenXsltValidation();

				// Incoming lines are read only when the box has a source point, so a box without
				// one gets no SourceMappings.
				if(functionPoint.FunctionBox.SourcePoint != null)
				{
					LineControlCollection lineCollection = functionPoint.FunctionBox.GetSourceLines();
					foreach(LineControl line in lineCollection)
					{
						LinePoint point = line.SourcePoint;
						if(point is NodePoints.NodeSourceLinePoint)
							dataComponent.SourceMappings.Add((IDataComponent)this.nodeSourceAdapter.MapPoints.GetMapPoint(point).MapObject);
						else if(point is FunctionPoints.FunctionTargetLinePoint)
							dataComponent.SourceMappings.Add((IDataComponent)this.functionPointAdapter.MapPoints.GetMapPoint(point).MapObject);
					}
				}
				// Outgoing lines follow the same rule as for a source node: the far end is either
				// a target node or another function box's input.
				if(functionPoint.FunctionBox.TargetPoint != null)
				{
					LineControlCollection lineCollection = functionPoint.FunctionBox.GetTargetLines();
					foreach(LineControl line in lineCollection)
					{
						LinePoint point = line.TargetPoint;
						if(point is NodePoints.NodeTargetLinePoint)
							dataComponent.TargetMappings.Add((IDataComponent)this.nodeTargetAdapter.MapPoints.GetMapPoint(point).MapObject);
						else if(point is FunctionPoints.FunctionSourceLinePoint)
							dataComponent.TargetMappings.Add((IDataComponent)this.functionPointAdapter.MapPoints.GetMapPoint(point).MapObject);
					}
				}
			}
		}
		/// <summary>
		/// wrapping data(to xml attribute string) at target node
		/// </summary>
		private void WrapTargetNode()
		{
			// Mirror of the source-node pass, but it reads each line's source end and fills
			// SourceMappings instead.
			foreach(NodePoint nodePoint in this.nodeTargetAdapter.MapPoints)
			{
				((IDataComponent)nodePoint.MapObject).SourceMappings.Clear();
				((IDataComponent)nodePoint.MapObject).TargetMappings.Clear();
				IDataComponent dataComponent = (IDataComponent)nodePoint.TreeNode;
				foreach(LineControl line in nodePoint.LinePoint.Lines)
				{
					LinePoint point = line.SourcePoint;
					if(point is NodePoints.NodeSourceLinePoint)
						dataComponent.SourceMappings.Add((IDataComponent)this.nodeSourceAdapter.MapPoints.GetMapPoint(point).MapObject);
					else if(point is FunctionPoints.FunctionTargetLinePoint)
						dataComponent.SourceMappings.Add((IDataComponent)this.functionPointAdapter.MapPoints.GetMapPoint(point).MapObject);
				}
			}
		}

		public void GenXslt(string strSourceNS, string strTargetNS, TreeNode nodeInput, TreeNode nodeOutput, string strFile)
		{
			try
			{
				XmlDocument docXslt = new XmlDocument();
				ISchemaTreeNode source = (ISchemaTreeNode) nodeInput;
				ISchemaTreeNode target = (ISchemaTreeNode) nodeOutput;
				XsltGenerator generator = new XsltGenerator(source,target);
				// Null or empty namespace arguments leave the generator's own namespace settings
				// unchanged.
				if(strSourceNS != null && strSourceNS.Length > 0) generator.SourceNamespace = strSourceNS;
				if(strTargetNS != null && strTargetNS.Length > 0) generator.TargetNamespace = strTargetNS;
				docXslt = generator.Generate();
				
				XmlDeclaration xmldecl;
				xmldecl = docXslt.CreateXmlDeclaration("1.0","utf-8",null);
				// The generated document gets a version 1.0, utf-8 declaration placed ahead of its
				// root element.
				docXslt.InsertBefore(xmldecl, docXslt.DocumentElement);

				// Saved to the file itself, so the bytes are in the declared encoding.
				docXslt.Save(strFile);
			}
			catch(Exception ex)
			{
				// Any failure, including a bad cast of the tree nodes, is shown in a message box
				// with the full exception text and is not passed to the caller.
				MsgBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// generate conversion protocol schema (*.cps)
		/// </summary>
		/// <param name="strSourceNS">namespace of source schema</param>
		/// <param name="strTargetNS">namespace of target schema</param>
		/// <param name="nodeInput">source node</param>
		/// <param name="nodeOutput">target node</param>
		/// <param name="input">documnent object of source document</param>
		/// <param name="output">documnent object of target document</param>
		/// <param name="strFile">file name like "*.cps"</param>
		public void GenProtocol(string strSourceNS, string strTargetNS, string strTargetSL, TreeNode nodeInput, TreeNode nodeOutput, IConversionFile input, IConversionFile output, string strFile)
		{
			try
			{
				ConversionSchema conversion = this.GetConversionSchema(strSourceNS,strTargetNS,strTargetSL,nodeInput,nodeOutput,input,output);
				conversion.Save(strFile);
			}
			catch(Exception ex)
			{
				// Unlike GenXslt, errors here reach the caller.
				throw ex;
			}
		}

		public string GenProtocol(string strSourceNS, string strTargetNS, string strTargetSL, TreeNode nodeInput, TreeNode nodeOutput, IConversionFile input, IConversionFile output)
		{
			string strResult = string.Empty;
			// The writer is closed on both the success path and the failure path.
			StringWriter output_tmp = new StringWriter();
			try
			{
				ConversionSchema conversion = this.GetConversionSchema(strSourceNS,strTargetNS,strTargetSL,nodeInput,nodeOutput,input,output);
				conversion.Save(output_tmp);
				strResult = output_tmp.ToString();
				output_tmp.Close();
			}
			catch(Exception ex)
			{
				output_tmp.Close();
				throw ex;
			}

			return strResult;
		}

		private ConversionSchema GetConversionSchema(string strSourceNS, string strTargetNS, string strTargetSL, TreeNode nodeInput, TreeNode nodeOutput, IConversionFile input, IConversionFile output)
		{
			XmlDocument docXslt = new XmlDocument();
			ISchemaTreeNode source = (ISchemaTreeNode) nodeInput;
			ISchemaTreeNode target = (ISchemaTreeNode) nodeOutput;
			XsltGenerator generator = new XsltGenerator(source,target);
			if(strSourceNS != null && strSourceNS.Length > 0) generator.SourceNamespace = strSourceNS;
			if(strTargetNS != null && strTargetNS.Length > 0) generator.TargetNamespace = strTargetNS;
			// The schema location is assigned even when it is null or empty, unlike the two
			// namespaces.
			generator.TargetSchemaLocation = strTargetSL;
			docXslt = generator.Generate();
			StringWriter output1 = new StringWriter();
			docXslt.Save(output1);
			
			ConversionSchema conversion = new ConversionSchema(input, output1.ToString(), output);
			output1.Close();

			return conversion;
		}
	}
}
