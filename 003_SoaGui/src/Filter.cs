/*
 * Tests objects against a list of selected values, keeping either the listed ones (inclusion) or
 * all the others (exclusion); Exclusion reads and writes the negation of Inclusion.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoaGui {
  public class Filter {
    public bool Inclusion {
      get;
      set;
    } = true;
    public bool Exclusion {
      get {
        return !this.Inclusion;
      }
      set {
        this.Inclusion = !value;
      }
    }
    public List<object> Selection { 
      get;
      set;
    } = new List<object>();

    /// <summary>
    /// With an empty selection the filter is inactive, and IsIncluded would return false in
    /// inclusion mode and true in exclusion mode.
    /// </summary>
    public bool IsActive {
      get {
        return this.Selection.Count > 0;
      }
    }
    public Filter() { }
    public bool IsIncluded(object entity) {
      if (this.Inclusion) {
        return this.Selection.Contains(entity);
      } else {
        return !this.Selection.Contains(entity);
      }
    }
    public override string ToString() {
      return (Inclusion ? "Included: " : "Excluded: ") + string.Join(", ", this.Selection.ConvertAll<string>(e => e.ToString()));
    } 
  }
}
