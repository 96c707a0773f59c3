/*
 * A drop-down-list ComboBox that can hold two fixed items, an empty one and one labelled from
 * glossary text, selected by ComboItemType. Both items are created once in the constructor, and
 * every add, select, contains or selection query maps the enum to that same instance through
 * GetComboItem. Because of this, reference comparison identifies items and duplicates are never
 * added. The box starts with only the None item.
 */
using System ;
using System.Text ;
using System.Windows.Forms ;

using DSS ;
using DSS.GUIResourceLib ;

namespace DSS.GUIControlLib
{
  /// <summary>
  /// SREngineComboBox の概要の説明です。
  /// </summary>
  public class SREngineComboBox : ComboBox
  {
    public enum ComboItemType
    {
      None = 0,
      Dns  = 1,
    }


    SREngineComboItem       comboItemNone ;
    SREngineComboItem       comboItemDns ;

    public SREngineComboBox()
    {
      // DropDownList stops the user typing free text, so the selection is always one of the added
      // items.
      this.DropDownStyle = ComboBoxStyle.DropDownList ;

      this.comboItemNone = new SREngineComboItem( string.Empty ) ;
      this.comboItemDns  = new SREngineComboItem( Glossary.GetString( 3705 ) ) ;

      this.AddItem( ComboItemType.None );
    }

    /// <summary>
    /// 指定のアイテムが選択されているか
    /// </summary>
    public bool IsSelectItem( ComboItemType itemType )
    {
      SREngineComboItem comboItem = this.GetComboItem( itemType ) ;

      if( this.SelectedItem == null )
        return false ;

      // SREngineComboItem overrides neither Equals nor ==, so this is a reference comparison
      // against the cached instance.
      if( (SREngineComboItem)this.SelectedItem == comboItem )
        return true ;

      return false ;
    }

    /// <summary>
    /// 指定のアイテムを追加
    /// </summary>
    public void AddItem( ComboItemType itemType )
    {
      if( this.ContainsItem( itemType ) == false )
      {
        SREngineComboItem comboItem = this.GetComboItem( itemType ) ;

        Items.Add( comboItem ) ;
      }
    }

    /// <summary>
    /// 指定のアイテムを選択
    /// </summary>
    public bool SelectItem( ComboItemType itemType )
    {
      // If the item was never added, the current selection is left unchanged and false is
      // returned.
      if( this.ContainsItem( itemType ) == true )
      {
        SREngineComboItem comboItem = this.GetComboItem( itemType ) ;

        this.SelectedItem = comboItem ;

        return true ;
      }

      return false ;
    }

    /// <summary>
    /// 指定のアイテムが含まれているか
    /// </summary>
    public bool ContainsItem( ComboItemType itemType )
    {
      SREngineComboItem comboItem = this.GetComboItem( itemType ) ;

      return this.Items.Contains( comboItem ) ;
    }



    #region Private

    private SREngineComboItem GetComboItem( ComboItemType itemType )
    {
      // Any value other than Dns, including an integer cast to the enum, maps to the None item.
      SREngineComboItem comboItem = this.comboItemNone ;

      if( itemType == ComboItemType.Dns )
        comboItem = this.comboItemDns ;
      else
        comboItem = this.comboItemNone ;

      return comboItem ;
    }

    #endregion
  }

  /// <summary>
  /// 一応クラスにしています。
  /// </summary>
  public class SREngineComboItem
  {
    /// <summary>
    /// The ComboBox shows each item through ToString, which returns this text.
    /// </summary>
    string Text { get ; set ; }

    private SREngineComboItem()
    {
    }

    public SREngineComboItem( string text )
    {
      this.Text = text ;
    }

    public override string ToString()
    {
      return this.Text ;
    }
  }
}
