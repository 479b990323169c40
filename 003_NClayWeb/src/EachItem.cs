/*
 * Pairs a value of any type with an integer position; both are plain read-write properties over
 * private fields, with no checks or side effects.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;


using NClay;

namespace NClay.Web {
    public class EachItem<T> {
        T data;
        public T Data {
            get {
                return data;
            }
            set {
                this.data = value;
            }
        }
        int index;
        /// <summary>
        /// Any integer is stored as given, negatives included, and the index stays zero until it is
        /// set.
        /// </summary>
        public int Index {
            get {
                return this.index;
            }
            set {
                this.index = value;
            }
        }
    }
}
