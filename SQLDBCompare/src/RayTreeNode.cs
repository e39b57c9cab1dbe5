using System;
using System.Windows.Forms;

namespace SQLDBCompare
{
	/// <summary>
	/// 自定义树节点
	/// </summary>
	public class RayTreeNode : TreeNode
	{
		private System.Object m_Item;
		/// <summary>
		/// Stays 0 when the four-argument constructor is used, and no setter exists, so the type
		/// can only be set at construction.
		/// </summary>
		private int m_NodeType = 0;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="name">节点名称</param>
		/// <param name="imageIndex">节点图片的索引</param>
		/// <param name="selectedImageIndex">节点被选后图片索引</param>
		/// <param name="aItem">嵌入该节点的对象</param>
		public RayTreeNode(string name,int imageIndex,int selectedImageIndex,Object aItem)
			:base(name,imageIndex,selectedImageIndex)
		{
			// Stores the reference as given; null is accepted and EmbeddedObject then returns
			// null.
			this.m_Item = aItem;
		}
        
		public RayTreeNode(string name,int imageIndex,int selectedImageIndex,Object aItem,int type)
			:base(name,imageIndex,selectedImageIndex)
		{
			this.m_Item = aItem;
			this.m_NodeType = type;
		}

		/// <summary>
		/// 嵌入节点的对象
		/// </summary>
		public Object EmbeddedObject 
		{		
			get {return this.m_Item;}
			set {this.m_Item = value;}
		}

		/// <summary>
		/// 节点类型
		/// </summary>
		public int TreeNodeType
		{
			// Read-only; callers compare this number to pick the embedded object's kind.
			get{return this.m_NodeType;}
		}
	}
}
