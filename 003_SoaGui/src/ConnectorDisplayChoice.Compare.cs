namespace SoaGui {
  public partial class ConnectorDisplayChoice {
    /// <summary>
    /// Choices sort by name, as the asset tree choices do.
    /// </summary>
    public int CompareTo(object obj) {
      if (obj == null) {
        return 1;
      }
      if (obj is ConnectorDisplayChoice other) {
        return ChoiceName.CompareTo(other.ChoiceName);
      }
      throw new System.ArgumentException("Sorting: another object to compare is not a ConnectorDisplayChoice");
    }
  }
}
