/*
 * Orders Drug objects by name, ignoring case, for sorts that take a non-generic IComparer.
 */
using System.Collections.Generic;
using System.Collections;

using NetClientLib;
using ObsaVex;

namespace ElteNo
{
   public class DrugSortingClass: IComparer
   {

      int IComparer.Compare(object x, object y)
      {
         return new CaseInsensitiveComparer().Compare(((Drug)x).getName(), ((Drug)y).getName());
      }
   }
}
