/*
 * Nested helper classes that recolor a diagram label and repaint it, plus predicates that test
 * property records against a label's Name. bi, bj and bk each reach a container through their
 * jn-bearing field. Their methods look up a control in labelDictionary by a property instance's
 * id, set that control's BackColor inside either Recombine_Back or DrawCon, then call Refresh. bp
 * holds one Label and offers groups of predicates with identical bodies, each comparing one id
 * field of a record to label.Name.
 */
namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        private sealed partial class bi
        {
            /// <summary>
            /// Looks the control up in labelDictionary by PY_Instance.id, finds its index in
            /// Recombine_Back and indexes back in, which yields that same control, so the net
            /// effect is setting its BackColor to the script module color. GetChildIndex throws
            /// ArgumentException if the control is not a child of Recombine_Back, and the
            /// dictionary throws KeyNotFoundException for an unknown id.
            /// </summary>
            internal void mh()
            {
                this.me.jn.Recombine_Back.Controls[this.me.jn.Recombine_Back.Controls.GetChildIndex(this.me.jn.labelDictionary[this.PY_Instance.id])].BackColor = MiviVia.ControlModule.ModuleProperty.WarmTones.PythonScriptMoudleColor;
                // Refresh repaints the control synchronously rather than waiting for a later paint
                // message, so the new color appears before this method returns.
                this.me.jn.Recombine_Back.Controls[this.me.jn.Recombine_Back.Controls.GetChildIndex(this.me.jn.labelDictionary[this.PY_Instance.id])].Refresh();
            }

            /// <summary>
            /// Same recoloring as mh but against DrawCon, so the label must be a child of DrawCon
            /// rather than Recombine_Back, or the index lookup throws.
            /// </summary>
            internal void mi()
            {
                this.me.jn.DrawCon.Controls[this.me.jn.DrawCon.Controls.GetChildIndex(this.me.jn.labelDictionary[this.PY_Instance.id])].BackColor = MiviVia.ControlModule.ModuleProperty.WarmTones.PythonScriptMoudleColor;
                this.me.jn.DrawCon.Controls[this.me.jn.DrawCon.Controls.GetChildIndex(this.me.jn.labelDictionary[this.PY_Instance.id])].Refresh();
            }

        }

        /// <summary>
        /// Recolors the label of a pause record: mk and ml set it to Lime, while mm and mn set it
        /// to the pause module color. Each pair is split between Recombine_Back and DrawCon.
        /// </summary>
        private sealed class bj
        {
            /// <summary>
            /// The empty constructor leaves mj and PU_Instance null, so whoever creates a bj must
            /// assign both before calling any method, or the first member access throws
            /// NullReferenceException.
            /// </summary>
            public bj()
            {
            }

            internal MiviVia.ControlModule.Module.ControlModuleClass.av mj;
            public MiviVia.ControlModule.ModuleProperty.Pauseproperty PU_Instance;
            internal void mk()
            {
                this.mj.jn.Recombine_Back.Controls[this.mj.jn.Recombine_Back.Controls.GetChildIndex(this.mj.jn.labelDictionary[this.PU_Instance.id])].BackColor = System.Drawing.Color.Lime;
                this.mj.jn.Recombine_Back.Controls[this.mj.jn.Recombine_Back.Controls.GetChildIndex(this.mj.jn.labelDictionary[this.PU_Instance.id])].Refresh();
            }

            internal void ml()
            {
                this.mj.jn.DrawCon.Controls[this.mj.jn.DrawCon.Controls.GetChildIndex(this.mj.jn.labelDictionary[this.PU_Instance.id])].BackColor = System.Drawing.Color.Lime;
                this.mj.jn.DrawCon.Controls[this.mj.jn.DrawCon.Controls.GetChildIndex(this.mj.jn.labelDictionary[this.PU_Instance.id])].Refresh();
            }

            internal void mm()
            {
                // Puts back the pause module color on the same control that mk turns Lime.
                this.mj.jn.Recombine_Back.Controls[this.mj.jn.Recombine_Back.Controls.GetChildIndex(this.mj.jn.labelDictionary[this.PU_Instance.id])].BackColor = MiviVia.ControlModule.ModuleProperty.WarmTones.PauseMoudleColor;
                this.mj.jn.Recombine_Back.Controls[this.mj.jn.Recombine_Back.Controls.GetChildIndex(this.mj.jn.labelDictionary[this.PU_Instance.id])].Refresh();
            }

            internal void mn()
            {
                this.mj.jn.DrawCon.Controls[this.mj.jn.DrawCon.Controls.GetChildIndex(this.mj.jn.labelDictionary[this.PU_Instance.id])].BackColor = MiviVia.ControlModule.ModuleProperty.WarmTones.PauseMoudleColor;
                this.mj.jn.DrawCon.Controls[this.mj.jn.DrawCon.Controls.GetChildIndex(this.mj.jn.labelDictionary[this.PU_Instance.id])].Refresh();
            }

        }

        /// <summary>
        /// Same pattern for an arrow record, but keyed by A_Instance.labelid instead of id; mt and
        /// mu choose the color from the arrow's condition state.
        /// </summary>
        private sealed class bk
        {
            /// <summary>
            /// As with bj, mo and A_Instance must be assigned after construction and before any
            /// method is called.
            /// </summary>
            public bk()
            {
            }

            internal MiviVia.ControlModule.Module.ControlModuleClass.av mo;
            public MiviVia.ControlModule.ModuleProperty.Arrowproperty A_Instance;
            internal void mp()
            {
                this.mo.jn.Recombine_Back.Controls[this.mo.jn.Recombine_Back.Controls.GetChildIndex(this.mo.jn.labelDictionary[this.A_Instance.labelid])].BackColor = System.Drawing.Color.Lime;
                this.mo.jn.Recombine_Back.Controls[this.mo.jn.Recombine_Back.Controls.GetChildIndex(this.mo.jn.labelDictionary[this.A_Instance.labelid])].Refresh();
            }

            internal void mq()
            {
                this.mo.jn.DrawCon.Controls[this.mo.jn.DrawCon.Controls.GetChildIndex(this.mo.jn.labelDictionary[this.A_Instance.labelid])].BackColor = System.Drawing.Color.Lime;
                this.mo.jn.DrawCon.Controls[this.mo.jn.DrawCon.Controls.GetChildIndex(this.mo.jn.labelDictionary[this.A_Instance.labelid])].Refresh();
            }

            /// <summary>
            /// Predicate matching arrows whose tailcorrelationlabelid equals this arrow's labelid;
            /// string == is ordinal and case-sensitive, and a null item throws.
            /// </summary>
            internal bool mr(MiviVia.ControlModule.ModuleProperty.Arrowproperty item)
            {
                return item.tailcorrelationlabelid == this.A_Instance.labelid;
            }

            /// <summary>
            /// Picks ResetMoudleColor when the arrow has condition text or its else flag set, and
            /// ConditonMoudleColor only when ConditionsContent equals the empty string and
            /// elsechecked is false. A null ConditionsContent is not equal to the empty string, so
            /// it takes the first branch.
            /// </summary>
            internal void mt()
            {
                // Example: text "x" with elsechecked false gives the reset color, empty text with
                // elsechecked true gives the reset color, and empty text with elsechecked false
                // gives the condition color.
                if (this.A_Instance.ConditionsContent != "" || this.A_Instance.elsechecked)
                {
                    this.mo.jn.Recombine_Back.Controls[this.mo.jn.Recombine_Back.Controls.GetChildIndex(this.mo.jn.labelDictionary[this.A_Instance.labelid])].BackColor = MiviVia.ControlModule.ModuleProperty.ColdTones.ResetMoudleColor;
                }
                else
                {
                    this.mo.jn.Recombine_Back.Controls[this.mo.jn.Recombine_Back.Controls.GetChildIndex(this.mo.jn.labelDictionary[this.A_Instance.labelid])].BackColor = MiviVia.ControlModule.ModuleProperty.WarmTones.ConditonMoudleColor;
                }

                // Refresh runs after either branch, so whichever color was chosen is painted at
                // once.
                this.mo.jn.Recombine_Back.Controls[this.mo.jn.Recombine_Back.Controls.GetChildIndex(this.mo.jn.labelDictionary[this.A_Instance.labelid])].Refresh();
            }

            /// <summary>
            /// Mirror of mt for the DrawCon container.
            /// </summary>
            internal void mu()
            {
                if (this.A_Instance.ConditionsContent != "" || this.A_Instance.elsechecked)
                {
                    this.mo.jn.DrawCon.Controls[this.mo.jn.DrawCon.Controls.GetChildIndex(this.mo.jn.labelDictionary[this.A_Instance.labelid])].BackColor = MiviVia.ControlModule.ModuleProperty.ColdTones.ResetMoudleColor;
                }
                else
                {
                    this.mo.jn.DrawCon.Controls[this.mo.jn.DrawCon.Controls.GetChildIndex(this.mo.jn.labelDictionary[this.A_Instance.labelid])].BackColor = MiviVia.ControlModule.ModuleProperty.WarmTones.ConditonMoudleColor;
                }

                this.mo.jn.DrawCon.Controls[this.mo.jn.DrawCon.Controls.GetChildIndex(this.mo.jn.labelDictionary[this.A_Instance.labelid])].Refresh();
            }

        }

        /// <summary>
        /// Holds the Label whose Name every predicate compares against; label must be set before
        /// any predicate runs, and a null item throws. Predicates with identical bodies are
        /// interchangeable and differ only in which record field they test: tailcorrelationlabelid,
        /// Startid, id, labelid or Endid.
        /// </summary>
        private sealed class bp
        {
            public System.Windows.Forms.Label label;
            public System.Predicate<MiviVia.ControlModule.ModuleProperty.Trackproperty> sl;
            /// <summary>
            /// Matches arrows whose tailcorrelationlabelid equals label.Name, unlike tq and tr,
            /// which test labelid.
            /// </summary>
            internal bool sm(MiviVia.ControlModule.ModuleProperty.Arrowproperty item)
            {
                return item.tailcorrelationlabelid == this.label.Name;
            }

            internal bool sn(MiviVia.ControlModule.ModuleProperty.Arrowproperty item)
            {
                return item.tailcorrelationlabelid == this.label.Name;
            }

            internal bool so(MiviVia.ControlModule.ModuleProperty.Arrowproperty item)
            {
                return item.tailcorrelationlabelid == this.label.Name;
            }

            internal bool sp(MiviVia.ControlModule.ModuleProperty.Arrowproperty item)
            {
                return item.tailcorrelationlabelid == this.label.Name;
            }

            /// <summary>
            /// Matches start/end records by Startid; ts through tw test Endid instead.
            /// </summary>
            internal bool sq(MiviVia.ControlModule.ModuleProperty.StartorEndproperty item)
            {
                return item.Startid == this.label.Name;
            }

            internal bool sr(MiviVia.ControlModule.ModuleProperty.StartorEndproperty item)
            {
                return item.Startid == this.label.Name;
            }

            /// <summary>
            /// The Positionproperty, Outputproperty, Palletproperty, EFGproperty, Trackproperty and
            /// DelayorVarproperty predicates from here on all test the record's own id field.
            /// </summary>
            internal bool ss(MiviVia.ControlModule.ModuleProperty.Positionproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool su(MiviVia.ControlModule.ModuleProperty.Positionproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool sv(MiviVia.ControlModule.ModuleProperty.Outputproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool sw(MiviVia.ControlModule.ModuleProperty.Outputproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool sx(MiviVia.ControlModule.ModuleProperty.Palletproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool sy(MiviVia.ControlModule.ModuleProperty.Palletproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool sz(MiviVia.ControlModule.ModuleProperty.EFGproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool ta(MiviVia.ControlModule.ModuleProperty.EFGproperty item)
            {
                return item.id == this.label.Name;
            }

            /// <summary>
            /// All thirteen Trackproperty predicates from tb to tn share this body.
            /// </summary>
            internal bool tb(MiviVia.ControlModule.ModuleProperty.Trackproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool tc(MiviVia.ControlModule.ModuleProperty.Trackproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool td(MiviVia.ControlModule.ModuleProperty.Trackproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool te(MiviVia.ControlModule.ModuleProperty.Trackproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool tf(MiviVia.ControlModule.ModuleProperty.Trackproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool tg(MiviVia.ControlModule.ModuleProperty.Trackproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool th(MiviVia.ControlModule.ModuleProperty.Trackproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool ti(MiviVia.ControlModule.ModuleProperty.Trackproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool tj(MiviVia.ControlModule.ModuleProperty.Trackproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool tk(MiviVia.ControlModule.ModuleProperty.Trackproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool tl(MiviVia.ControlModule.ModuleProperty.Trackproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool tm(MiviVia.ControlModule.ModuleProperty.Trackproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool tn(MiviVia.ControlModule.ModuleProperty.Trackproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool to(MiviVia.ControlModule.ModuleProperty.DelayorVarproperty item)
            {
                return item.id == this.label.Name;
            }

            internal bool tp(MiviVia.ControlModule.ModuleProperty.DelayorVarproperty item)
            {
                return item.id == this.label.Name;
            }

            /// <summary>
            /// Unlike sm through sp, these match the arrow's own labelid rather than its
            /// tailcorrelationlabelid.
            /// </summary>
            internal bool tq(MiviVia.ControlModule.ModuleProperty.Arrowproperty item)
            {
                return item.labelid == this.label.Name;
            }

            internal bool tr(MiviVia.ControlModule.ModuleProperty.Arrowproperty item)
            {
                return item.labelid == this.label.Name;
            }

            /// <summary>
            /// Five identical Endid predicates, ts to tw; comparison is ordinal, so ids differing
            /// only in letter case do not match.
            /// </summary>
            internal bool ts(MiviVia.ControlModule.ModuleProperty.StartorEndproperty item)
            {
                return item.Endid == this.label.Name;
            }

            internal bool tt(MiviVia.ControlModule.ModuleProperty.StartorEndproperty item)
            {
                return item.Endid == this.label.Name;
            }

            internal bool tu(MiviVia.ControlModule.ModuleProperty.StartorEndproperty item)
            {
                return item.Endid == this.label.Name;
            }

            internal bool tv(MiviVia.ControlModule.ModuleProperty.StartorEndproperty item)
            {
                return item.Endid == this.label.Name;
            }

            internal bool tw(MiviVia.ControlModule.ModuleProperty.StartorEndproperty item)
            {
                return item.Endid == this.label.Name;
            }
        }
    }
}
