/*
 * Holds a named list of FolderRule objects under a GUID label and converts it to and from XML and
 * to an Object Explorer tree node. FromXml reads a group element and its server children, and
 * ToXml writes the name plus each rule's description. HasMatchingItem asks the rules whether any
 * applies to an item. CreateTreeNode shows the name, stores the label as the node Name and
 * attaches the group itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Xml.Linq;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;

  sealed class ItemGroup
  {
     IList<FolderRule> list ;
     string guid;
     string name;


    public ItemGroup ( string nm)
    {
      SetName(nm);
      list = new List<FolderRule>();
      // The label is newly generated for every instance and ToXml does not write it, so a group
      // read back from XML gets a different label.
      Guid guid = System.Guid.NewGuid();
      this.SetLabel(guid.ToString());
    }





    public string GetLabel()
    {
      return guid ;
    }

    private void SetLabel(string value)
    {
      guid = value;
    }





    public string GetName()
    {
      return name ;

    }

    public void SetName(string value)
    {
      name = value;

    }





    public IEnumerable<FolderRule> GetItems()
    {
        
      return list;

    }



    #region functions

    public void AddItem(FolderRule ci)
    {
      if (ci != null)
      {
        list.Add(ci);
      }

    }





    public void RemoveItem(FolderRule ci)
    {
      list.Remove(ci);
    }



    public void ClearItems()
    {
      list.Clear();
    }



    public static ItemGroup FromXml(XElement el)
    {
      // An element with another name yields null rather than an exception; the name attribute must
      // exist, since its Value is read directly.
      if (el.Name != Literals.ElementGroup)
      {
        return null;
      }
      ItemGroup myGroup = new ItemGroup(el.Attribute(Literals.AttributeName).Value);
      foreach (XElement xEl in el.Elements(Literals.ElementServer))
      {
        FolderRule ci = FolderRule.FromXml(xEl);
        // AddItem skips a null rule, so a null from FolderRule.FromXml is dropped.
        myGroup.AddItem(ci);

      }
      return myGroup;
    }


    public string ToXml()
    {
      // Only the name is escaped; rule descriptions are appended unchanged.
      string retVal = "<group " + Literals.AttributeName + "=\"" + System.Security.SecurityElement.Escape(this.GetName()) + "\" >";

      foreach (FolderRule ci in list)
      {

        retVal+= ci.GetDescription();
      }

      return retVal+ "</group>";
    }


    public bool HasMatchingItem(INavigableItem dataCon)
    {
      foreach (FolderRule ci in list)
      {
        // Stops at the first rule that applies; an empty group returns false.
        if (ci.AppliesTo(dataCon))
        {
           return true;
        }
      }
      return false;
    }

    

    public string GetTooltipText()
    {

      string text="";
      foreach (FolderRule ci in list)
        text += ci.Title + System.Environment.NewLine;

      return text;
    }



    public ExplorerNode CreateTreeNode()
    {
      Tracker tn = new Tracker(this.GetName());
      tn.Name = this.GetLabel();
      tn.ImageKey = Literals.GroupClosedImage;
      tn.SelectedImageKey = Literals.GroupClosedImage;
      tn.ToolTipText = GetTooltipText(); 
      // Lets code holding the node get back to this group.
      tn.SetPayload(this);
      return tn;

    }

  #endregion

}
