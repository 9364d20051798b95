/*
 * Handles double-clicks on the flowchart's module labels and chooses what to do from the mouse
 * button and from the last characters of the label's Name. A right double-click deletes the
 * module. It removes the module's entry from the matching property list, any label named by its
 * Redressid, and the arrows linked to it through tailcorrelationlabelid. It then takes the label
 * off DrawCon, or off Recombine_Back for names with one '-', removes it from labelDictionary and
 * calls refresh. A left double-click copies the module's stored values into shared editor
 * controls, collects them in Propertycon and shows them in a modal UI.Property dialog; sub-process
 * labels fill Recombine_Back inside Propertycon_attached instead, and script labels open their own
 * dialog. Each lookup depends on labelDictionary keys, list ids, Redressid values and arrow tail
 * and head ids all using the same label names.
 */
using MiviVia.ControlModule.ModuleProperty;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        //标签鼠标双击事件
        private void label_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // While runsate is true the handler returns at once, so in that state neither deletion
            // nor property editing can happen.
            if (runsate) return;
            // Only Label senders are handled; any other sender yields null from the as-cast and
            // the handler returns with nothing changed.
            Label label = sender as Label;
            if (label == null)
                return;
            // Propertycon is emptied on every double-click, before the button is examined, so the
            // editor panel never keeps controls from the module opened last; each branch below
            // re-adds only the controls it needs.
            this.Propertycon.Controls.Clear();
            // A name with no '-' splits into one part and sits on the main canvas DrawCon, so the
            // sub-process panel is hidden. Names with exactly one '-' (two parts) are children
            // shown in Recombine_Back, and the rest of the handler uses the same two-part test to
            // pick the container to remove from.
            if (label.Name.Split('-').Length == 1)
                this.Propertycon_attached.Visible = false;
            if (e.Button == MouseButtons.Right)
            {
                // Suffixes are read with Remove(0, Length - k), which keeps the last k characters:
                // for a name "7Start", Remove(0, 2) leaves "Start". This first test needs every
                // right-clicked name to be at least five characters long, because Remove throws on
                // a negative count. Start labels are never deleted; right-clicking one only hides
                // the sub-process panel.
                if (label.Name.Remove(0, label.Name.Length - 5) == "Start")
                {
                    this.Propertycon_attached.Visible = false;
                    return;
                }
                // Deletion runs only for labels registered in labelDictionary that are not Start
                // labels and do not end in PR or PaR. PR and PaR labels are the ones referenced by
                // a point's or pallet's Redressid and are removed together with that owner below.
                // When e.Delta is zero the user must confirm with Yes; a nonzero Delta skips the
                // MessageBox, and answering No returns with Propertycon already cleared.
                if (labelDictionary.ContainsKey(label.Name) && label.Name.Remove(0, label.Name.Length - 5) != "Start" && labelDictionary.ContainsKey(label.Name) && label.Name.Remove(0, label.Name.Length - 2) != "PR" && labelDictionary.ContainsKey(label.Name) && label.Name.Remove(0, label.Name.Length - 3) != "PaR")
                {
                    /*********提示删除***********/
                    if (e.Delta == 0)
                        if (MessageBox.Show(MyHashMessageText["DelletMoudle"] as string, "", MessageBoxButtons.YesNo) == DialogResult.No)
                            return;

                    /************循环List关联控件删除***********/
                    if (label.Name.Remove(0, label.Name.Length - 1) == "P")//点位
                    {
                        // A name ending in P maps to Positionpropertylist. Find must locate the
                        // entry, or the Redressid access throws. A non-empty Redressid names a
                        // second label tied to this point; it is taken off the same container as
                        // the point (chosen by the same two-part name test) and dropped from
                        // labelDictionary before the point's own entry goes.
                        if (Positionpropertylist.Find(item => item.id == label.Name).Redressid != "")
                        {
                            if (label.Name.Split('-').Length == 2)
                                Recombine_Back.Controls.Remove(labelDictionary[Positionpropertylist.Find(item => item.id == label.Name).Redressid]);
                            else
                                DrawCon.Controls.Remove(labelDictionary[Positionpropertylist.Find(item => item.id == label.Name).Redressid]);
                            // Removing the key keeps labelDictionary in step with the containers,
                            // so no entry is left pointing at a label that is no longer shown.
                            labelDictionary.Remove((Positionpropertylist.Find(item => item.id == label.Name).Redressid));
                        }
                        // FindIndex returns -1 when no entry has this id, and RemoveAt(-1) throws
                        // ArgumentOutOfRangeException, so this and every similar branch needs a
                        // matching entry. Only the first match is removed.
                        Positionpropertylist.RemoveAt(Positionpropertylist.FindIndex(item => item.id == label.Name));
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 1) == "O")//赋值
                        Outputpropertylist.RemoveAt(Outputpropertylist.FindIndex(item => item.id == label.Name));
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "Pa")//取料盘
                    {
                        // Pallet labels end in Pa and follow the same pattern as points: the label
                        // named by Redressid is removed from its container and from
                        // labelDictionary first, then the pallet entry.
                        if (Palletpropertylist.Find(item => item.id == label.Name).Redressid != "")
                        {
                            if (label.Name.Split('-').Length == 2)
                                Recombine_Back.Controls.Remove(labelDictionary[Palletpropertylist.Find(item => item.id == label.Name).Redressid]);
                            else
                                DrawCon.Controls.Remove(labelDictionary[Palletpropertylist.Find(item => item.id == label.Name).Redressid]);
                            labelDictionary.Remove(Palletpropertylist.Find(item => item.id == label.Name).Redressid);
                        }
                        // The else-if tests that follow compare the last one or two characters.
                        // The single-letter T test excludes AT, so arrow labels, which also end in
                        // T, fall through to the arrow branch further down. A name that matches no
                        // test removes nothing from the lists but still goes through the shared
                        // link clean-up and label removal below.
                        Palletpropertylist.RemoveAt(Palletpropertylist.FindIndex(item => item.id == label.Name));
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 1) == "E")//EFG
                        EFGpropertylist.RemoveAt(EFGpropertylist.FindIndex(item => item.id == label.Name));
                    else if (label.Name.Remove(0, label.Name.Length - 1) == "T" && label.Name.Remove(0, label.Name.Length - 2) != "AT")//轨迹
                        Trackpropertylist.RemoveAt(Trackpropertylist.FindIndex(item => item.id == label.Name));
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "DV")//延时与变量赋值
                        DelayorVarpropertylist.RemoveAt(DelayorVarpropertylist.FindIndex(item => item.id == label.Name));
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "VC")//视觉交互
                        VisualCommunicationpropertylist.RemoveAt(VisualCommunicationpropertylist.FindIndex(item => item.id == label.Name));
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "RC")//子流程
                    {
                        // Deleting a sub-process (RC suffix) also deletes everything inside it.
                        // Each RemoveAll matches with Contains, so any entry whose id contains the
                        // sub-process name as a substring is removed. This covers child ids of the
                        // form name-x, and the sub-process's own start and end entries through
                        // Startid and Endid.
                        StartorEndpropertylist.RemoveAll(item => item.Startid.Contains(label.Name));
                        StartorEndpropertylist.RemoveAll(item => item.Endid.Contains(label.Name));
                        Positionpropertylist.RemoveAll(item => item.id.Contains(label.Name));
                        Palletpropertylist.RemoveAll(item => item.id.Contains(label.Name));
                        Outputpropertylist.RemoveAll(item => item.id.Contains(label.Name));
                        EFGpropertylist.RemoveAll(item => item.id.Contains(label.Name));
                        DelayorVarpropertylist.RemoveAll(item => item.id.Contains(label.Name));
                        // Arrows are matched through labelid, the id of the arrow's own label,
                        // rather than through arrowid.
                        Arrowpropertylist.RemoveAll(item => item.labelid.Contains(label.Name));
                        VisualCommunicationpropertylist.RemoveAll(item => item.id.Contains(label.Name));
                        Serialpropertylist.RemoveAll(item => item.id.Contains(label.Name));
                        PythonScriptpropertylist.RemoveAll(item => item.id.Contains(label.Name));
                        Pausepropertylist.RemoveAll(item => item.id.Contains(label.Name));
                        // Child keys are gathered into a separate list first, because removing
                        // entries from labelDictionary while the foreach enumerates it would throw
                        // InvalidOperationException.
                        List<string> id = new List<string> { };
                        id.Clear();
                        // A key counts as a child only when it splits into exactly two parts and
                        // the first part equals this label's name. For a sub-process named N,
                        // "N-x" qualifies, but "N" itself and "Nx-y" do not.
                        foreach (KeyValuePair<string, Label> item in labelDictionary)
                            if (item.Key.Split('-')[0] == label.Name && item.Key.Split('-').Length == 2)
                                id.Add(item.Key);
                        foreach (string item in id)
                            if (labelDictionary.ContainsKey(item))
                                labelDictionary.Remove(item);
                        // Recombine_Back and Propertycon_attached are cleared as a whole rather
                        // than control by control, since the left-click branch rebuilds
                        // Recombine_Back from scratch each time a sub-process is opened.
                        Recombine_Back.Controls.Clear();
                        Propertycon_attached.Controls.Clear();
                        this.Propertycon_attached.Visible = false;
                        // The sub-process's own entry in Recombinationpropertylist is removed
                        // last, after its children are gone from every list.
                        Recombinationpropertylist.RemoveAt(Recombinationpropertylist.FindIndex(item => item.id == label.Name));
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "RL")//子流程重置
                        ResetLogicpropertylist.RemoveAt(ResetLogicpropertylist.FindIndex(item => item.id == label.Name));
                    else if (label.Name.Remove(0, label.Name.Length - 1) == "S")//串口
                        Serialpropertylist.RemoveAt(Serialpropertylist.FindIndex(item => item.id == label.Name));
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "PY")
                    {
                        // The script entry runs DeleteScriptPackage on itself while it can still
                        // be found, and only then is it removed from PythonScriptpropertylist.
                        PythonScriptpropertylist.Find(item => item.id == label.Name).DeleteScriptPackage();
                        PythonScriptpropertylist.RemoveAt(PythonScriptpropertylist.FindIndex(item => item.id == label.Name));
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "PU")
                        Pausepropertylist.RemoveAt(Pausepropertylist.FindIndex(item => item.id == label.Name));

                    else if (label.Name.Remove(0, label.Name.Length - 2) == "AT")//箭头
                    {
                        // Deleting an arrow (AT suffix): the suffix of the arrow's
                        // tailcorrelationlabelid tells which list holds the module at that end,
                        // and that module's iscreateArrow flag, or isStartcreateArrow for a Start,
                        // is set to false. The tests run in a fixed order: P, Start, O, E, T but
                        // not AT, Pa, DV, VC, RC, RL, S, PY, PU, AT. For example, a tail id ending
                        // in "Pa" fails the P and T tests and is handled as a pallet. A tail id
                        // matching none of them changes no flag.
                        if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 1) == "P")
                        {
                            // Each Find in this chain must succeed: a missing entry makes the
                            // iscreateArrow assignment throw NullReferenceException.
                            Positionpropertylist.Find(item => item.id == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).iscreateArrow = false;
                        }
                        else if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 5) == "Start")
                            StartorEndpropertylist.Find(item => item.Startid == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).isStartcreateArrow = false;
                        else if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 1) == "O")
                        {
                            Outputpropertylist.Find(item => item.id == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).iscreateArrow = false;
                        }
                        else if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 1) == "E")
                        {
                            EFGpropertylist.Find(item => item.id == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).iscreateArrow = false;
                        }
                        else if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 1) == "T" && Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 2) != "AT")
                        {
                            // The T-but-not-AT test is repeated here so that a tail which is
                            // itself an arrow label skips the track list and reaches the final AT
                            // test.
                            Trackpropertylist.Find(item => item.id == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).iscreateArrow = false;
                        }
                        else if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 2) == "Pa")
                        {
                            Palletpropertylist.Find(item => item.id == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).iscreateArrow = false;
                        }
                        else if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 2) == "DV")
                        {
                            DelayorVarpropertylist.Find(item => item.id == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).iscreateArrow = false;
                        }
                        else if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 2) == "VC")
                        {
                            VisualCommunicationpropertylist.Find(item => item.id == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).iscreateArrow = false;
                        }
                        else if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 2) == "RC")
                        {
                            // A sub-process tail is looked up by id in Recombinationpropertylist,
                            // the same list the left-click RC branch reads.
                            Recombinationpropertylist.Find(item => item.id == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).iscreateArrow = false;
                        }
                        else if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 2) == "RL")
                        {
                            ResetLogicpropertylist.Find(item => item.id == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).iscreateArrow = false;
                        }
                        else if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 1) == "S")
                        {
                            Serialpropertylist.Find(item => item.id == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).iscreateArrow = false;
                        }
                        else if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 2) == "PY")
                        {
                            PythonScriptpropertylist.Find(item => item.id == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).iscreateArrow = false;
                        }
                        else if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 2) == "PU")
                        {
                            Pausepropertylist.Find(item => item.id == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).iscreateArrow = false;
                        }
                        else if (Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Remove(0, Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid.Length - 2) == "AT")
                        {
                            // A tail that is another arrow label is found in Arrowpropertylist
                            // through labelid, and that arrow's iscreateArrow is cleared.
                            Arrowpropertylist.Find(item => item.labelid == Arrowpropertylist.Find(aitem => aitem.labelid == label.Name).tailcorrelationlabelid).iscreateArrow = false;
                        }

                        // The arrow's second control, stored in labelDictionary under arrowid,
                        // comes off the container that holds the deleted label. The arrow's own
                        // label, label.Name, is removed later by the shared code at the end of the
                        // deletion branch.
                        if (label.Name.Split('-').Length == 2)
                            Recombine_Back.Controls.Remove(labelDictionary[Arrowpropertylist.Find(item => item.labelid == label.Name).arrowid]);
                        else
                            DrawCon.Controls.Remove(labelDictionary[Arrowpropertylist.Find(item => item.labelid == label.Name).arrowid]);
                        DrawCon.Controls.Remove(labelDictionary[Arrowpropertylist.Find(item => item.labelid == label.Name).arrowid]);
                        // The arrowid key is dropped and the Arrowpropertylist entry removed last,
                        // because both lookups before it find the arrow through that entry.
                        labelDictionary.Remove(Arrowpropertylist.Find(item => item.labelid == label.Name).arrowid);
                        Arrowpropertylist.RemoveAt(Arrowpropertylist.FindIndex(item => item.labelid == label.Name));
                    }

                    //********清除下一个指向
                    if (Arrowpropertylist.Find(item => item.headcorrelationlabelid == label.Name) != null)
                        Arrowpropertylist.Find(item => item.headcorrelationlabelid == label.Name).headcorrelationlabelid = "";
                    //********清除上一个指向
                    if (Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name) != null)
                    {
                        // Only the first arrow whose tail is the deleted label is removed, then
                        // the first arrow whose tail is that arrow's label, and so on along the
                        // chain. lab is the label being examined and lab1 the next one. The
                        // lambdas capture the variable lab, so each Find sees its value for the
                        // current pass.
                        Label lab1 = label, lab = label;
                        // Example: module M has an arrow whose label is A and whose tail is M.
                        // Pass one: lab = M, the arrow is found, lab1 becomes A, and A's label,
                        // its arrowid control, both keys and the entry are removed. Pass two: lab
                        // = A, no arrow has tail A, so the loop breaks. Each pass removes one
                        // Arrowpropertylist entry, so the loop ends.
                        while (true)
                        {
                            //先向尾部遍历，将上一个关联和上一个箭头去除
                            lab = lab1;
                            // When no arrow lists lab as its tail, nothing further is linked and
                            // the walk stops.
                            if (Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name) == null)
                            {
                                break;
                            }
                            //获取上一个关联
                            lab1 = labelDictionary[Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).labelid];
                            //清除上一个关联
                            if (label.Name.Split('-').Length == 2)
                            {
                                // The container is chosen from the deleted label's name, not from
                                // lab, so the whole chain is taken off the panel that holds the
                                // deleted label.
                                Recombine_Back.Controls.Remove(labelDictionary[Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).labelid]);
                                Recombine_Back.Controls.Remove(labelDictionary[Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).arrowid]);
                            }
                            else
                            {
                                DrawCon.Controls.Remove(labelDictionary[Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).labelid]);
                                DrawCon.Controls.Remove(labelDictionary[Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).arrowid]);
                            }


                            // Both keys are removed before RemoveAt, because the Finds that supply
                            // them can no longer locate the arrow once its entry is gone.
                            labelDictionary.Remove(Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).labelid);
                            labelDictionary.Remove(Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).arrowid);
                            Arrowpropertylist.RemoveAt(Arrowpropertylist.FindIndex(item => item.tailcorrelationlabelid == lab.Name));
                        }

                    }

                    // The deleted label itself now comes off its container and out of
                    // labelDictionary; this indexer needs label.Name to still be a key at this
                    // point.
                    if (label.Name.Split('-').Length == 2)
                        Recombine_Back.Controls.Remove(labelDictionary[label.Name]);
                    else
                        DrawCon.Controls.Remove(labelDictionary[label.Name]);
                    labelDictionary.Remove(label.Name);
                    // Propertycon is cleared again so that no editor for the deleted module
                    // remains.
                    this.Propertycon.Controls.Clear();
                    // refresh is called for the main view with an empty id and false. RcCombineID
                    // is set when an RC label is opened with a left double-click, and is not empty
                    // here while that sub-process is still recorded.
                    refresh("", false);
                    //如果当前打开了子流程，需要刷新子流程面板
                    if (RcCombineID != "")
                        refresh(RcCombineID,true);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                //停止刷新数据标志
                propertyrefrushlocker = false;
                // propertyrefrushlocker stays false while the editor controls are filled and is
                // set back to true only after the branch chain. Branches that return early (entry
                // not found, script labels) leave it false. LoadData runs before any stored values
                // are copied into controls.
                LoadData();
                // Close_SerialPort is called on every serial entry before any editor is built; the
                // S branch resets the Open_SerialPort caption to match.
                foreach (Serialproperty item in Serialpropertylist)
                    item.Close_SerialPort();
                //控件属性导入
                if (label.Name.Remove(0, label.Name.Length - 5) == "Start" && label.Name.Split('-').Length == 1)
                {
                    // Only a top-level Start label (no '-') opens this editor. A Start label
                    // inside a sub-process matches none of the tests below, leaves Propertycon
                    // empty and ends without a dialog. index only confirms that an entry with this
                    // Startid exists: every value below is read from StartorEndpropertylist[0].
                    index = StartorEndpropertylist.FindIndex(items => items.Startid == label.Name);
                    if (index < 0)
                        return;
                    // ExtendcardIP, ExtendcardPort and ExtendcardConnect are enabled exactly when
                    // Extendcard is checked.
                    this.Extendcard.Checked = StartorEndpropertylist[0].Extendcardenble;
                    if (this.Extendcard.Checked)
                    {
                        this.ExtendcardIP.Enabled = true;
                        this.ExtendcardPort.Enabled = true;
                        this.ExtendcardConnect.Enabled = true;
                    }
                    else
                    {
                        this.ExtendcardIP.Enabled = false;
                        this.ExtendcardPort.Enabled = false;
                        this.ExtendcardConnect.Enabled = false;
                    }
                    this.ExtendcardIP.IpAddress = StartorEndpropertylist[0].ExtendcardIP;
                    // UpDateIpaddress follows each IpAddress assignment in this handler, here and
                    // in the TCP server, point, pallet and VC branches.
                    ExtendcardIP.UpDateIpaddress();
                    this.ExtendcardPort.Value = StartorEndpropertylist[0].ExtendcardPort;
                    this.TCPServer_Enable.Checked = StartorEndpropertylist[0].TCPServer_Enable;
                    // This is the reverse of the Extendcard rule: while TCPServer_Enable is
                    // checked, the TCP server IP, port and listen controls are disabled, and they
                    // are enabled when it is cleared.
                    if (this.TCPServer_Enable.Checked)
                    {
                        this.TCPServer_IP.Enabled = false;
                        this.TCPServer_Port.Enabled = false;
                        this.TCPServer_Listen.Enabled = false;
                    }
                    else
                    {
                        this.TCPServer_IP.Enabled = true;
                        this.TCPServer_Port.Enabled = true;
                        this.TCPServer_Listen.Enabled = true;
                    }
                    this.TCPServer_IP.IpAddress = StartorEndpropertylist[0].TCPServer_IP;
                    TCPServer_IP.UpDateIpaddress();
                    this.TCPServer_Port.Value = StartorEndpropertylist[0].TCPServer_Port;

                    this.SafeArea_Enble.Checked = StartorEndpropertylist[0].SafeArea_Enble;
                    // The SafeArea limits are stored as a non-decimal numeric type and cast to
                    // decimal for the Value properties.
                    this.SafeArea_X_Min.Value = (decimal)StartorEndpropertylist[0].SafeArea_X_Min;
                    this.SafeArea_X_Max.Value = (decimal)StartorEndpropertylist[0].SafeArea_X_Max;
                    this.SafeArea_Y_Min.Value = (decimal)StartorEndpropertylist[0].SafeArea_Y_Min;
                    this.SafeArea_Y_Max.Value = (decimal)StartorEndpropertylist[0].SafeArea_Y_Max;
                    this.SafeArea_Z_Min.Value = (decimal)StartorEndpropertylist[0].SafeArea_Z_Min;
                    this.SafeArea_Z_Max.Value = (decimal)StartorEndpropertylist[0].SafeArea_Z_Max;
                    this.SafeArea_R_Min.Value = (decimal)StartorEndpropertylist[0].SafeArea_R_Min;
                    this.SafeArea_R_Max.Value = (decimal)StartorEndpropertylist[0].SafeArea_R_Max;
                    this.SafeArea_Stop_Enble.Checked = StartorEndpropertylist[0].SafeArea_Stop_Enble;
                    // SafeArea_hand is stored as an integer and applied directly as SelectedIndex.
                    this.SafeArea_hand.SelectedIndex = StartorEndpropertylist[0].SafeArea_hand;

                    this.Second_Coordinate_System_Offset_Enble.Checked = StartorEndpropertylist[0].Second_Coordinate_System_Offset_Enble;
                    // The two reference points are handed to the coordinate controls through
                    // SetData rather than by setting fields one by one.
                    this.Robot_Coordinate.SetData(StartorEndpropertylist[0].Robot_Reference_Point);
                    this.Second_Coordinate_System_Coordinate.SetData(StartorEndpropertylist[0].Second_Coordinate_System_Reference_Point);
                    // Offset_Show lists the first three elements of Offset_Coordinate as X, Y and
                    // Z offsets, one per line, so the array must hold at least three values.
                    this.Offset_Show.Text = "        X_Offset:" + StartorEndpropertylist[0].Offset_Coordinate[0] + "\n        Y_Offset:" + StartorEndpropertylist[0].Offset_Coordinate[1] + "\n        Z_Offset:" + StartorEndpropertylist[0].Offset_Coordinate[2];
                    //加载控件
                    this.Propertycon.Controls.AddRange(new Control[]
                    {
                        this.SafeArea_Name,this.SafeArea_Enble,this.SafeArea_X_Name,this.SafeArea_X_Min,this.SafeArea_X_Max,this.SafeArea_X_Name_toil,this.SafeArea_Y_Name,this.SafeArea_Y_Min,this.SafeArea_Y_Max,this.SafeArea_Y_Name_toil,
                        this.SafeArea_Z_Name,this.SafeArea_Z_Min,this.SafeArea_Z_Max,this.SafeArea_Z_Name_toil,this.SafeArea_R_Name,this.SafeArea_R_Min,this.SafeArea_R_Max,this.SafeArea_R_Name_toil,this.SafeArea_Hand_Name,this.SafeArea_hand,this.SafeArea_Stop_Enble,
                        this.Second_Coordinate_System_Offset,this.Second_Coordinate_System_Offset_Enble,this.Robot_Reference_Point_Name,this.Robot_Coordinate,this.PickUp_Point,this.Second_Coordinate_System_Reference_Point_Name,this.Second_Coordinate_System_Coordinate,this.Offset_Show
                    });

                    // The TCP server and Extendcard controls are added after the AddRange block,
                    // so they follow the SafeArea and coordinate controls in Propertycon.
                    this.Propertycon.Controls.Add(this.TCPServer_Enable);
                    this.Propertycon.Controls.Add(this.TCPServer_IP);
                    this.Propertycon.Controls.Add(this.TCPServer_Port);
                    this.Propertycon.Controls.Add(this.TCPServer_Listen);
                    this.Propertycon.Controls.Add(this.Extendcard);
                    this.Propertycon.Controls.Add(this.ExtendcardIP);
                    this.Propertycon.Controls.Add(this.ExtendcardPort);
                    this.Propertycon.Controls.Add(this.ExtendcardConnect);
                }
                else if (label.Name.Remove(0, label.Name.Length - 1) == "P")
                {
                    // Point editor (P suffix), found by id. If no entry exists, the handler
                    // returns with Propertycon empty and propertyrefrushlocker still false.
                    index = Positionpropertylist.FindIndex(items => items.id == label.Name);
                    if (index < 0)
                        return;
                    // MyHashText["MoudleProperty"] is used as the format string for string.Format,
                    // with the entry's Name as its only argument; the same pattern titles the
                    // other editors.
                    this.PositionName.Text = string.Format(MyHashText["MoudleProperty"] as string, Positionpropertylist[index].Name);
                    this.MoveMode.Text = Positionpropertylist[index].MoveMode;
                    //绑定备选信息
                    this.Targetposition.Items.Clear();
                    // targetposition may be null, in which case the text is emptied.
                    // Targetposition.Items was cleared just before, so no items from an earlier
                    // module remain.
                    if (Positionpropertylist[index].targetposition != null)
                        this.Targetposition.Text = Positionpropertylist[index].targetposition.name;
                    else
                        this.Targetposition.Text = string.Empty;
                    //绑定变量赋值
                    refrushDataGridView_VarAssignment(Positionpropertylist[index].VarDictionary);
                    this.Rough.Checked = Positionpropertylist[index].rough;
                    this.CheckPoint.Checked = Positionpropertylist[index].checkpoint;
                    this.RedressPoint.Checked = Positionpropertylist[index].Redresspoint;
                    this.Isolations.Text = Positionpropertylist[index].Isolations;
                    // DataGridView_VarAssignment is one grid reused by several editors. Adding it
                    // to PositionVarAssignment moves it there from whichever panel held it before,
                    // because a WinForms control has only one parent.
                    this.PositionVarAssignment.Controls.Add(this.DataGridView_VarAssignment);
                    //加载控件
                    this.Propertycon.Controls.Add(this.PositionName);
                    this.Propertycon.Controls.Add(this.MoveModeName);
                    this.Propertycon.Controls.Add(this.MoveMode);
                    this.Propertycon.Controls.Add(this.TargetpositionName);
                    this.Propertycon.Controls.Add(this.Targetposition);
                    this.Propertycon.Controls.Add(this.MovePara);
                    this.Propertycon.Controls.Add(this.CheckPoint);
                    this.Propertycon.Controls.Add(this.RedressPoint);
                    this.Propertycon.Controls.Add(this.Rough);
                    this.Propertycon.Controls.Add(this.RoughName);
                    this.Propertycon.Controls.Add(this.IsolationsName);
                    this.Propertycon.Controls.Add(this.Isolations);
                    this.Propertycon.Controls.Add(this.PositionVarAssignmentName);
                    this.Propertycon.Controls.Add(this.PositionVarAssignment);
                    this.Propertycon.Controls.Add(this.SavePositionVarAssignment);
                }
                else if (label.Name.Remove(0, label.Name.Length - 2) == "PR")
                {
                    // PR labels are found through Redressid, not id, so the client settings shown
                    // belong to the point whose Redressid names this label.
                    index = Positionpropertylist.FindIndex(items => items.Redressid == label.Name);
                    if (index < 0)
                        return;
                    this.PositionClientIP.IpAddress = Positionpropertylist[index].ClientIP;
                    this.PositionClientIP.UpDateIpaddress();
                    this.PositionClientPort.Value = Positionpropertylist[index].ClientPort;
                    // PositionClientDataFlow is emptied on each open, so it shows nothing from an
                    // earlier session.
                    this.PositionClientDataFlow.Clear();
                    //加载控件
                    this.Propertycon.Controls.Add(this.PositionClientNme);
                    this.Propertycon.Controls.Add(this.PositionClientIP);
                    this.Propertycon.Controls.Add(this.PositionClientPort);
                    this.Propertycon.Controls.Add(this.PositionSaveIPandPort);
                    this.Propertycon.Controls.Add(this.PositionClientConnect);
                    this.Propertycon.Controls.Add(this.PositionClientDataFlow);
                    this.Propertycon.Controls.Add(this.PositionClientManualDebugging_PositionRedress);
                    this.Propertycon.Controls.Add(this.PositionRedressExplain);
                }
                else if (label.Name.Remove(0, label.Name.Length - 1) == "O")
                {
                    // Output editor (O suffix). Here the shared grid is moved into
                    // OutputVarAssignment first and then refilled from the entry's VarDictionary.
                    index = Outputpropertylist.FindIndex(items => items.id == label.Name);
                    if (index < 0)
                        return;
                    this.OutputName.Text = string.Format(MyHashText["MoudleProperty"] as string, Outputpropertylist[index].Name);
                    this.OutputContent.Text = Outputpropertylist[index].OutputContent;
                    this.OutputDelay.Value = Outputpropertylist[index].Delay;
                    this.Outputcheckbox_Mes.Checked = Outputpropertylist[index].Checkmes;
                    this.OutputVarAssignment.Controls.Add(this.DataGridView_VarAssignment);
                    refrushDataGridView_VarAssignment(Outputpropertylist[index].VarDictionary);
                    this.Propertycon.Controls.Add(this.OutputName);
                    this.Propertycon.Controls.Add(this.OutputContent);
                    this.Propertycon.Controls.Add(this.OutputDelayName);
                    this.Propertycon.Controls.Add(this.OutputDelay);
                    this.Propertycon.Controls.Add(this.OutputSelectName);
                    this.Propertycon.Controls.Add(this.OutputSelect);
                    this.Propertycon.Controls.Add(this.btn_AddOutput);
                    this.Propertycon.Controls.Add(this.btn_DeleteOutput);
                    this.Propertycon.Controls.Add(this.Outputcheckbox_Mes);
                    this.Propertycon.Controls.Add(this.OutputVarAssignmentName);
                    this.Propertycon.Controls.Add(this.OutputVarAssignment);
                    this.Propertycon.Controls.Add(this.SaveOutputVarAssignment);
                }
                else if (label.Name.Remove(0, label.Name.Length - 2) == "Pa")
                {
                    // Pallet editor (Pa suffix). A null Pallet leaves PalletSelect empty.
                    index = Palletpropertylist.FindIndex(items => items.id == label.Name);
                    if (index < 0)
                        return;
                    this.PalletName.Text = string.Format(MyHashText["MoudleProperty"] as string, Palletpropertylist[index].Name);
                    if (Palletpropertylist[index].Pallet != null)
                        this.PalletSelect.Text = Palletpropertylist[index].Pallet.name;
                    else
                        this.PalletSelect.Text = string.Empty;
                    this.PalletMoveMode.Text = Palletpropertylist[index].Movemode;
                    this.Performlogical.Text = Palletpropertylist[index].Executivemode;
                    // UpRatio goes to PalletUpratio and Ratio to PalletDownratio, both cast to
                    // decimal.
                    this.PalletUpratio.Value = (decimal)Palletpropertylist[index].UpRatio;
                    this.PalletDownratio.Value = (decimal)Palletpropertylist[index].Ratio;
                    this.PalletRedress_CK.Checked = Palletpropertylist[index].PalletRedress;
                    // The pallet entry keeps its own output and EFG values (PalletOutputName,
                    // PalletOutputContent, Delay, EFGType, EFGTrip, EFGDelay), separate from the O
                    // and E modules' entries. Several of these controls are filled here but not
                    // added to Propertycon below.
                    this.PalletOutputName.Text = Palletpropertylist[index].PalletOutputName;
                    this.PalletOutputContent.Text = Palletpropertylist[index].PalletOutputContent;
                    this.PalletOutputDelay.Value = Palletpropertylist[index].Delay;
                    this.PalletEFGtype.Text = Palletpropertylist[index].EFGType;
                    this.PalletEFGtrip.Text = Palletpropertylist[index].EFGTrip;
                    this.PalletEFGDelay.Value = Palletpropertylist[index].EFGDelay;
                    refrushDataGridView_VarAssignment(Palletpropertylist[index].VarDictionary);
                    // The shared grid moves into PalletVarAssignment after it is filled.
                    this.PalletVarAssignment.Controls.Add(this.DataGridView_VarAssignment);
                    this.Propertycon.Controls.Add(this.PalletName);
                    this.Propertycon.Controls.Add(this.PalletSelectName);
                    this.Propertycon.Controls.Add(this.PalletArrayDrawing);
                    this.Propertycon.Controls.Add(this.PalletSelect);
                    this.Propertycon.Controls.Add(this.PalletMoveModeName);
                    this.Propertycon.Controls.Add(this.PalletMoveMode);
                    this.Propertycon.Controls.Add(this.PalletMovePara);
                    this.Propertycon.Controls.Add(this.liftHeightName);
                    this.Propertycon.Controls.Add(this.liftHeight);
                    this.Propertycon.Controls.Add(this.PerformlogicalName);
                    this.Propertycon.Controls.Add(this.Performlogical);
                    this.Propertycon.Controls.Add(this.PalletUpratioName);
                    this.Propertycon.Controls.Add(this.PalletUpratio);
                    this.Propertycon.Controls.Add(this.PalletDownratioName);
                    this.Propertycon.Controls.Add(this.PalletDownratio);
                    this.Propertycon.Controls.Add(this.PalletRedress_CK);
                    this.Propertycon.Controls.Add(this.ExternalControl);
                    this.Propertycon.Controls.Add(this.PalletVarAssignmentName);
                    this.Propertycon.Controls.Add(this.PalletVarAssignment);
                    this.Propertycon.Controls.Add(this.SavePalletVarAssignment);
                }
                else if (label.Name.Remove(0, label.Name.Length - 3) == "PaR")
                {
                    // PaR labels, like PR labels, are found through Redressid, so the client and
                    // redress settings shown belong to the pallet whose Redressid names this
                    // label.
                    index = Palletpropertylist.FindIndex(items => items.Redressid == label.Name);
                    if (index < 0)
                        return;
                    this.PalletClientIP.IpAddress = Palletpropertylist[index].ClientIP;
                    this.PalletClientIP.UpDateIpaddress();
                    this.PalletClientPort.Value = Palletpropertylist[index].ClientPort;
                    // Two independent flags are loaded, Palletredress_Enable and
                    // PalletArrayID_Enable; the data-flow box is emptied as in the point branch.
                    this.PalletRedress_Enable.Checked = Palletpropertylist[index].Palletredress_Enable;
                    this.PalletArrayID_Enable.Checked = Palletpropertylist[index].PalletArrayID_Enable;
                    this.PalletClientDataFlow.Clear();
                    this.Propertycon.Controls.Add(this.PalletClientNme);
                    this.Propertycon.Controls.Add(this.PalletClientIP);
                    this.Propertycon.Controls.Add(this.PalletClientPort);
                    this.Propertycon.Controls.Add(this.PalletSaveIPandPort);
                    this.Propertycon.Controls.Add(this.PalletClientConnect);
                    this.Propertycon.Controls.Add(this.PalletRedress_Enable);
                    this.Propertycon.Controls.Add(this.PalletArrayID_Enable);
                    this.Propertycon.Controls.Add(this.PalletClientDataFlow);

                    this.Propertycon.Controls.Add(this.PalletClientManualDebugging_PalletRedress);
                    this.Propertycon.Controls.Add(this.PalletClientManualDebugging_PalletArrayID);
                    this.Propertycon.Controls.Add(this.PalletRedressExplain);
                }
                else if (label.Name.Remove(0, label.Name.Length - 1) == "E")
                {
                    // EFG editor (E suffix): type, trip and delay come from the entry, and the
                    // shared grid moves into EFGVarAssignment.
                    index = EFGpropertylist.FindIndex(items => items.id == label.Name);
                    if (index < 0)
                        return;
                    this.EFGName.Text = string.Format(MyHashText["MoudleProperty"] as string, EFGpropertylist[index].Name);
                    this.EFGtype.Text = EFGpropertylist[index].EFGType;
                    this.EFGtrip.Text = EFGpropertylist[index].EFGTrip;
                    this.EFGDelay.Value = EFGpropertylist[index].Delay;
                    refrushDataGridView_VarAssignment(EFGpropertylist[index].VarDictionary);
                    this.EFGVarAssignment.Controls.Add(this.DataGridView_VarAssignment);
                    //加载控件
                    this.Propertycon.Controls.Add(this.EFGName);
                    this.Propertycon.Controls.Add(this.EFGtypeSelect);
                    this.Propertycon.Controls.Add(this.EFGtype);
                    this.Propertycon.Controls.Add(this.EFGtripSelect);
                    this.Propertycon.Controls.Add(this.EFGtrip);
                    this.Propertycon.Controls.Add(this.EFGDelayName);
                    this.Propertycon.Controls.Add(this.EFGDelay);
                    this.Propertycon.Controls.Add(this.EFGVarAssignmentName);
                    this.Propertycon.Controls.Add(this.EFGVarAssignment);
                    this.Propertycon.Controls.Add(this.SaveEFGVarAssignment);
                }
                else if (label.Name.Remove(0, label.Name.Length - 1) == "T" && label.Name.Remove(0, label.Name.Length - 2) != "AT")
                {
                    // Track editor, which matches a T suffix other than AT. Tracktype's items are
                    // replaced by the entry's Name alone, so after this the list holds just that
                    // one item, which is also set as its text.
                    index = Trackpropertylist.FindIndex(items => items.id == label.Name);
                    if (index < 0)
                        return;
                    this.Tracktype.Items.Clear();
                    this.Tracktype.Items.Add(Trackpropertylist[index].Name);
                    this.Tracktype.Text = Trackpropertylist[index].Name;
                    // SafeHeight, DrawHeight and MoveSpeed are stored as non-decimal numbers and
                    // cast to decimal; MoveSpeed is shown in DrawSpeed.
                    this.SafeHeight.Value = (decimal)Trackpropertylist[index].SafeHeight;
                    this.DrawHeight.Value = (decimal)Trackpropertylist[index].DrawHeight;
                    this.DrawSpeed.Value = (decimal)Trackpropertylist[index].MoveSpeed;
                    this.TrackOutputName.Text = Trackpropertylist[index].TrackOutputName;
                    this.TrackOutputContent.Text = Trackpropertylist[index].TrackOutputContent;
                    this.TrackOutputDelay.Value = Trackpropertylist[index].Delay;
                    refrushDataGridView_VarAssignment(Trackpropertylist[index].VarDictionary);
                    //加载控件
                    this.TrackVarAssignment.Controls.Add(this.DataGridView_VarAssignment);
                    this.Propertycon.Controls.Add(this.TrackSelect);
                    this.Propertycon.Controls.Add(this.Tracktype);
                    this.Propertycon.Controls.Add(this.SafeHeightName);
                    this.Propertycon.Controls.Add(this.SafeHeight);
                    this.Propertycon.Controls.Add(this.DrawHeightName);
                    this.Propertycon.Controls.Add(this.DrawHeight);
                    this.Propertycon.Controls.Add(this.DrawSpeedName);
                    this.Propertycon.Controls.Add(this.DrawSpeed);
                    this.Propertycon.Controls.Add(this.TrackOutputName);
                    this.Propertycon.Controls.Add(this.TrackOutputContent);
                    this.Propertycon.Controls.Add(this.TrackOutputDelayName);
                    this.Propertycon.Controls.Add(this.TrackOutputDelay);
                    this.Propertycon.Controls.Add(this.TrackOutputSelectName);
                    this.Propertycon.Controls.Add(this.TrackOutputSelect);
                    this.Propertycon.Controls.Add(this.btn_AddTrackOutput);
                    this.Propertycon.Controls.Add(this.btn_DeleteTrackOutput);
                    this.Propertycon.Controls.Add(this.TrackVarAssignmentName);
                    this.Propertycon.Controls.Add(this.TrackVarAssignment);
                    this.Propertycon.Controls.Add(this.SaveTrackVarAssignment);
                }
                else if (label.Name.Remove(0, label.Name.Length - 2) == "DV")
                {
                    // Delay-and-variable editor (DV suffix): only a delay value and the shared
                    // variable grid.
                    index = DelayorVarpropertylist.FindIndex(items => items.id == label.Name);
                    if (index < 0)
                        return;
                    this.DelayorVarName.Text = string.Format(MyHashText["MoudleProperty"] as string, DelayorVarpropertylist[index].Name);
                    this.DelayorVarDelay.Value = DelayorVarpropertylist[index].Delay;
                    refrushDataGridView_VarAssignment(DelayorVarpropertylist[index].VarDictionary);
                    this.DelayorVarVarAssignment.Controls.Add(this.DataGridView_VarAssignment);
                    //加载控件
                    this.Propertycon.Controls.Add(this.DelayorVarName);
                    this.Propertycon.Controls.Add(this.DelayorVarDelayName);
                    this.Propertycon.Controls.Add(this.DelayorVarDelay);
                    this.Propertycon.Controls.Add(this.DelayorVarVarAssignmentName);
                    this.Propertycon.Controls.Add(this.DelayorVarVarAssignment);
                    this.Propertycon.Controls.Add(this.SaveDelayorVarVarAssignment);
                }
                else if (label.Name.Remove(0, label.Name.Length - 2) == "VC")
                {
                    // VC editor. The grid is filled through
                    // refrushDataGridView_VarAssignment_Client rather than the plain variant, and
                    // the grid is moved into ClientVarPanel.
                    index = VisualCommunicationpropertylist.FindIndex(items => items.id == label.Name);
                    if (index < 0)
                        return;
                    this.ClientNme.Text = string.Format(MyHashText["MoudleProperty"] as string, VisualCommunicationpropertylist[index].Name);
                    this.ClientEnble.Checked = VisualCommunicationpropertylist[index].Clientenble;
                    this.ClientIP.IpAddress = VisualCommunicationpropertylist[index].ClientIP;
                    this.ClientIP.UpDateIpaddress();
                    this.ClientPort.Value = VisualCommunicationpropertylist[index].ClientPort;
                    this.RequestType.Text = VisualCommunicationpropertylist[index].RequestType;
                    this.ClientMoveMode.Text = VisualCommunicationpropertylist[index].ClientMoveMode;
                    // Hand is stored as a number: 1 shows "Right", and every other value,
                    // including 0, shows "Left".
                    this.ClientMoveHand.Text = VisualCommunicationpropertylist[index].Hand == 1 ? "Right" : "Left";
                    this.ClientIsolations.Text = VisualCommunicationpropertylist[index].Isolations;
                    refrushDataGridView_VarAssignment_Client(VisualCommunicationpropertylist[index].VarDictionary);
                    // ClientDataFlow is emptied on each open, like the point and pallet data-flow
                    // boxes.
                    this.ClientDataFlow.Clear();
                    this.ClientVarPanel.Controls.Add(this.DataGridView_VarAssignment);
                    //加载控件
                    this.Propertycon.Controls.Add(this.ClientNme);
                    this.Propertycon.Controls.Add(this.ClientEnble);
                    this.Propertycon.Controls.Add(this.ClientIP);
                    this.Propertycon.Controls.Add(this.ClientPort);
                    this.Propertycon.Controls.Add(this.SaveIPandPort);
                    this.Propertycon.Controls.Add(this.ClientConnect);
                    this.Propertycon.Controls.Add(this.RequestTypeName);
                    this.Propertycon.Controls.Add(this.RequestType);
                    this.Propertycon.Controls.Add(this.ClientMoveModeName);
                    this.Propertycon.Controls.Add(this.ClientMoveMode);
                    this.Propertycon.Controls.Add(this.ClientMovePara);
                    this.Propertycon.Controls.Add(this.ClientMoveHandName);
                    this.Propertycon.Controls.Add(this.ClientMoveHand);
                    this.Propertycon.Controls.Add(this.ClientMoveSpeedExplain);
                    this.Propertycon.Controls.Add(this.ClientIsolations);
                    this.Propertycon.Controls.Add(this.ClientIsolationsName);
                    this.Propertycon.Controls.Add(this.ClientMoveSpeedExplain);
                    this.Propertycon.Controls.Add(this.ClientVarPanel);
                    this.Propertycon.Controls.Add(this.SaveClientVarVarAssignment);
                    this.Propertycon.Controls.Add(this.ClientDataFlow);

                    this.Propertycon.Controls.Add(this.ClientManualDebugging_Position);
                    this.Propertycon.Controls.Add(this.ClientVarPanelExplain);
                }
                else if (label.Name.Remove(0, label.Name.Length - 2) == "RC")//子流程
                {
                    // Sub-process editor. The position is kept in index_rc rather than index, and
                    // RcCombineID records which sub-process is open, so a later deletion also
                    // refreshes its panel.
                    index_rc = Recombinationpropertylist.FindIndex(items => items.id == label.Name);
                    if (index_rc < 0)
                        return;
                    RcCombineID = label.Name;
                    this.Propertycon_attached.Visible = true;
                    this.Propertycon_attached.Controls.Clear();
                    this.RecombineNameText.Text = Recombinationpropertylist[index_rc].Name;

                    // Fixed layout inside Propertycon_attached: name caption at (10,5), name box
                    // at (70,3), and the child canvas Recombine_Back at (2,40) below them.
                    this.RecombineName.Location = new Point(10, 5);
                    this.RecombineNameText.Location = new Point(70, 3);
                    this.Recombine_Back.Location = new Point(2, 40);
                    this.Recombine_Back.Enabled = true;
                    this.Propertycon_attached.Controls.Add(this.RecombineName);
                    this.Propertycon_attached.Controls.Add(this.RecombineNameText);
                    this.Propertycon_attached.Controls.Add(this.Recombine_Back);
                    //设置起始点
                    //判断当前选择的子流程是否在关联列表中，如果不在就新加一个关联起始点，如果在则加载该子流程的控件
                    if (StartorEndpropertylist.Find(item => item.Startid.Split('-')[0] == label.Name) == null)
                    {
                        // A sub-process gets a new StartorEnd entry when no existing Startid has
                        // this label's name before its first '-'. Example: with Recombine_Back at
                        // (2,40), 700 wide and 400 high, StartLoction is (2 + 350 - 50, 40 - 30) =
                        // (302, 10) and EndLoction is (302, 400 - 50) = (302, 350).
                        StartorEndproperty procontrol = new StartorEndproperty();
                        procontrol.StartLoction = new Point(Recombine_Back.Location.X + Recombine_Back.Width / 2 - 50, Recombine_Back.Location.Y - 30);
                        procontrol.EndLoction = new Point(Recombine_Back.Location.X + Recombine_Back.Width / 2 - 50, Recombine_Back.Height - 50);
                        StartorEndModule(procontrol, "StartorEnd", RcCombineID, true);
                    }
                    // Recombine_Back is cleared and rebuilt on every open. Load_Control_ReCombine
                    // is called once per list with the field name to match and the sub-process id:
                    // start and end ids first, then the module lists, with the arrow list passed
                    // twice, once with "label_id" and once with "arrow_id".
                    Recombine_Back.Controls.Clear();
                    Load_Control_ReCombine(StartorEndpropertylist, "_startid", RcCombineID);
                    Load_Control_ReCombine(StartorEndpropertylist, "_endid", RcCombineID);
                    Load_Control_ReCombine(Positionpropertylist, "_id", RcCombineID);
                    Load_Control_ReCombine(Palletpropertylist, "_id", RcCombineID);
                    Load_Control_ReCombine(Outputpropertylist, "_id", RcCombineID);
                    Load_Control_ReCombine(EFGpropertylist, "_id", RcCombineID);
                    Load_Control_ReCombine(DelayorVarpropertylist, "_id", RcCombineID);
                    Load_Control_ReCombine(Arrowpropertylist, "label_id", RcCombineID);
                    Load_Control_ReCombine(Arrowpropertylist, "arrow_id", RcCombineID);
                    Load_Control_ReCombine(VisualCommunicationpropertylist, "_id", RcCombineID);
                    Load_Control_ReCombine(Serialpropertylist, "_id", RcCombineID);
                    Load_Control_ReCombine(PythonScriptpropertylist, "_id", RcCombineID);
                    Load_Control_ReCombine(Pausepropertylist, "_id", RcCombineID);
                    // After the children are loaded, refresh runs for this sub-process id with
                    // true, the same call the deletion branch uses for an open sub-process.
                    refresh(RcCombineID, true);
                }
                else if (label.Name.Remove(0, label.Name.Length - 2) == "RL")//子流程重置
                {
                    // Reset editor (RL suffix): its name and ResetLogicContent are shown with the
                    // controls for adding and clearing reset content.
                    index = ResetLogicpropertylist.FindIndex(items => items.id == label.Name);
                    if (index < 0)
                        return;
                    this.ResetNameText.Text = ResetLogicpropertylist[index].Name;
                    this.ResetContent.Text = ResetLogicpropertylist[index].ResetLogicContent;
                    this.Propertycon.Controls.Add(this.ResetName);
                    this.Propertycon.Controls.Add(this.ResetNameText);
                    this.Propertycon.Controls.Add(this.ResetContent);
                    this.Propertycon.Controls.Add(this.AddResetContent);
                    this.Propertycon.Controls.Add(this.Recombine_object);
                    this.Propertycon.Controls.Add(this.ClearResetContent);
                    this.Propertycon.Controls.Add(this.ResetLogic);
                }
                else if (label.Name.Remove(0, label.Name.Length - 1) == "S")
                {
                    // Serial editor (S suffix). SerialPort_N gets the stored port name as its only
                    // item, and only when that name is non-empty. Baud, data bit, parity and stop
                    // bit are shown as text through ToString.
                    index = Serialpropertylist.FindIndex(items => items.id == label.Name);
                    if (index < 0)
                        return;
                    this.SerialNameText.Text = Serialpropertylist[index].Name;
                    this.SerialPort_N.Items.Clear();
                    if (Serialpropertylist[index].SerialPortName != "")
                    {
                        this.SerialPort_N.Items.Add(Serialpropertylist[index].SerialPortName);
                        this.SerialPort_N.Text = Serialpropertylist[index].SerialPortName;
                    }
                    this.SerialPortBuad.Text = Serialpropertylist[index].SerialPortBuad.ToString();
                    this.SerialPortDataBit.Text = Serialpropertylist[index].SerialPortDataBit.ToString();
                    this.SerialPortParity.Text = Serialpropertylist[index].SerialPortParity.ToString();
                    this.SerialPortStopBit.Text = Serialpropertylist[index].SerialPortStopBit.ToString();
                    this.SerialPortCycletime.Value = Serialpropertylist[index].Cycletime;
                    this.SendContent.Text = Serialpropertylist[index].Sendcom;
                    this.CheckRevContent.Text = Serialpropertylist[index].Checkrev;
                    // The log box is emptied and the Open_SerialPort caption is reset from
                    // MyHashText, in line with every port having been closed at the start of the
                    // left-click branch.
                    this.LogContent.Text = "";
                    this.Open_SerialPort.Text = MyHashText["Open_SerialPort"] as string;
                    //加载控件
                    this.Propertycon.Controls.Add(this.SerialName);
                    this.Propertycon.Controls.Add(this.SerialNameText);
                    this.Propertycon.Controls.Add(this.SerialPort_Name);
                    this.Propertycon.Controls.Add(this.SerialPort_N);
                    this.Propertycon.Controls.Add(this.SerialPortBuadName);
                    this.Propertycon.Controls.Add(this.SerialPortBuad);
                    this.Propertycon.Controls.Add(this.SerialPortDataBitName);
                    this.Propertycon.Controls.Add(this.SerialPortDataBit);
                    this.Propertycon.Controls.Add(this.SerialPortParityName);
                    this.Propertycon.Controls.Add(this.SerialPortParity);
                    this.Propertycon.Controls.Add(this.SerialPortStopBitName);
                    this.Propertycon.Controls.Add(this.SerialPortStopBit);
                    this.Propertycon.Controls.Add(this.SerialPortCycletimeName);
                    this.Propertycon.Controls.Add(this.SerialPortCycletime);
                    this.Propertycon.Controls.Add(this.Open_SerialPort);
                    this.Propertycon.Controls.Add(this.SendContentName);
                    this.Propertycon.Controls.Add(this.CheckRevContentName);
                    this.Propertycon.Controls.Add(this.LogContentName);
                    this.Propertycon.Controls.Add(this.SendContent);
                    this.Propertycon.Controls.Add(this.CheckRevContent);
                    this.Propertycon.Controls.Add(this.LogContent);
                    this.Propertycon.Controls.Add(this.MannulDebug);
                }
                else if (label.Name.Remove(0, label.Name.Length - 2) == "PY")
                {
                    // Script labels do not use Propertycon. Before the editor opens, the entry
                    // takes Robotid from StartorEndpropertylist[0] and its script package is
                    // updated from GetPositionList, GetPalletList, GetintList, GetfloatList and
                    // GetBoolList.
                    index = PythonScriptpropertylist.FindIndex(items => items.id == label.Name);
                    if (index < 0)
                        return;
                    PythonScriptpropertylist[index].Robotid = StartorEndpropertylist[0].Robotid;
                    PythonScriptpropertylist[index].UpdateScriptPackage(GetPositionList(), GetPalletList(), GetintList(), GetfloatList(), GetBoolList());
                    // The UI.PythonScript dialog opens only when Robot_init is true; otherwise the
                    // Notinit message is both shown in a MessageBox and passed to print_log.
                    if (Robot_init)
                    {
                        MiviVia.UI.PythonScript new1 = new MiviVia.UI.PythonScript(this,PythonScriptpropertylist[index].id);
                        // Only an OK result stores returnvalue.PythonScript through
                        // UpdateMainCode, after Robotid is copied again from
                        // StartorEndpropertylist[0].
                        if (new1.ShowDialog() == DialogResult.OK)
                        {
                            PythonScriptpropertylist[index].Robotid = StartorEndpropertylist[0].Robotid;
                            PythonScriptpropertylist[index].UpdateMainCode(new1.returnvalue.PythonScript);
                        }
                    }
                    else
                    {
                        MessageBox.Show(MyHashMessageText["Notinit"] as string);
                        print_log(MyHashMessageText["Notinit"] as string);
                    }
                    // Returning here skips the property dialog and the final Sleep, and leaves
                    // propertyrefrushlocker false.
                    return;
                }
                else if (label.Name.Remove(0, label.Name.Length - 2) == "AT")//箭头
                {
                    // Arrow editor (AT suffix), found by labelid: its condition text, Else state
                    // and Checkmes flag are loaded, then the controls used to build conditions are
                    // added.
                    index = Arrowpropertylist.FindIndex(items => items.labelid == label.Name);
                    if (index < 0)
                        return;
                    this.ArrowName.Text = string.Format(MyHashText["MoudleProperty"] as string, Arrowpropertylist[index].Name);
                    this.ConditionsContent.Text = Arrowpropertylist[index].ConditionsContent;
                    this.Else.Checked = Arrowpropertylist[index].elsechecked;
                    this.checkbox_Mes.Checked = Arrowpropertylist[index].Checkmes;
                    this.Propertycon.Controls.Add(this.ArrowName);
                    this.Propertycon.Controls.Add(this.iflab);
                    this.Propertycon.Controls.Add(this.ConditionsContent);
                    this.Propertycon.Controls.Add(this.elselab);
                    this.Propertycon.Controls.Add(this.Else);
                    this.Propertycon.Controls.Add(this.JudgeVar);
                    this.Propertycon.Controls.Add(this.Judgesymbol);
                    this.Propertycon.Controls.Add(this.ComJudgeValue);
                    this.Propertycon.Controls.Add(this.NumJudgeValue);
                    this.Propertycon.Controls.Add(this.CoordinativeRelation);
                    this.Propertycon.Controls.Add(this.btn_addJudgeCondition);
                    this.Propertycon.Controls.Add(this.btn_addCoordinativeRelation);
                    this.Propertycon.Controls.Add(this.btn_addleftparentheses);
                    this.Propertycon.Controls.Add(this.btn_addrightparentheses);
                    this.Propertycon.Controls.Add(this.btn_clear_righttoleft);
                    this.Propertycon.Controls.Add(this.btn_clear);
                    this.Propertycon.Controls.Add(checkbox_Mes);
                }
                // Set back to true only after every field above has been filled.
                propertyrefrushlocker = true;
                //弹出属性窗体
                if (label.Name.Remove(0, label.Name.Length - 2) == "RC")//子流程
                {
                    // RC labels show Propertycon_attached in a UI.Property built with "subprocess"
                    // and 720 wide. Propertycon stays empty for them, so the other path would show
                    // nothing.
                    property_rc = new UI.Property("subprocess");
                    property_rc.Controls.Add(this.Propertycon_attached);
                    property_rc.Width = 720;
                    // ShowDialog is modal, so the handler continues only after the dialog is
                    // closed.
                    property_rc.ShowDialog();
                }
                else
                {
                    // No dialog appears when no branch added controls, for example for a Start
                    // label inside a sub-process or a name matching no suffix; the handler then
                    // returns.
                    if (this.Propertycon.Controls.Count > 0)
                    {
                        // A new UI.Property is created on every open, and Propertycon is added to
                        // it as a child control.
                        property = new UI.Property("property");
                        property.Controls.Add(this.Propertycon);
                        property.ShowDialog();
                        if (ConditionsContent != null)
                        {
                            if (ConditionsContent.Text != string.Empty)
                            {
                                if (!checkparentheses())
                                {
                                }
                            }
                        }
                    }
                    else
                        return;
                }
            }
            // Every path that reaches this point, including a completed deletion and a closed
            // dialog, blocks the UI thread for 100 ms; paths that return earlier skip it.
            System.Threading.Thread.Sleep(100);
        }
    }
}
