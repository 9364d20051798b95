/*
 * Drags labels across two panels and keeps the in-memory layout lists and arrow geometry in step
 * with every mouse move. A label whose name has exactly one '-' belongs to Recombine_Back, and its
 * part before the '-' names that sub-container; every other label belongs to DrawCon. While isdown
 * is set, each event works in a fixed order. It computes the target point in the shared mousepos
 * field, then rejects or clamps it against the panel edges. Next it pins every "End" label to the
 * lowest control and resizes the panel. Then it applies the move by name suffix, snapping "AA"
 * arrow heads to a nearby node, and finally assigns a fresh Graphics to gra and calls refresh. The
 * handler holds movelocker throughout, and any exception ends the event silently.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiviVia.ControlModule.ModuleProperty;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {

        /// <summary>
        /// 标签鼠标移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label_MouseMove(object sender, MouseEventArgs e)
        {
            // Everything below runs inside movelocker, so this handler never overlaps other code
            // that locks the same object while it rewrites mousepos, gra, AT_MOVE and the shared
            // property lists. The empty catch at the end swallows every failure. That includes a
            // bad cast, a Find that returns null, a missing labelDictionary key or a name too
            // short for the suffix checks. In each of these cases the rest of the event is
            // dropped, and any change made before the throw stays in place.
            lock (movelocker)
            {
                try
                {
                    // The direct cast throws for a sender that is not a Label, and the catch
                    // absorbs it. A null sender casts to null and is stopped by the check below.
                    Label label = (Label)sender;

                    if (label == null)
                        return;
                    // Mouse moves are ignored unless isdown is true, so a label only moves while a
                    // press that was recorded elsewhere is still active.
                    if (isdown)
                    {
                        // The target top-left is the label's location minus half its size, plus
                        // the cursor offset inside the label, which keeps the cursor at the
                        // label's centre. For example, a label at (100,50) sized 40x20 with the
                        // cursor at (30,15) inside it gives (80,40), which the offset turns into
                        // (110,55).
                        mousepos = new Point(label.Location.X - label.Width / 2, label.Location.Y - label.Height / 2);

                        mousepos.Offset(e.X, e.Y);

                        // Exactly one '-' in the name marks a label inside Recombine_Back. The
                        // limits below then come from that panel instead of DrawCon.
                        if (label.Name.Split(new char[] { '-' }).Length == 2)
                        {
                            // Because && binds tighter than ||, this reads as two separate rules.
                            // A non-End label is rejected at X<=0, Y<=0 or Y>=Height-20. An End
                            // label is rejected only at X<=0 or X>=Width-60, with no vertical
                            // limit. For example, with a 300-high panel, a normal label aimed at
                            // Y=285 is dropped because 285>=280. Rejection returns before anything
                            // moves, so the label stays where the previous event left it.
                            if ((mousepos.X <= 0 || mousepos.Y <= 0 || mousepos.Y >= Recombine_Back.Height - 20) && label.Name.Remove(0, label.Name.Length - 3) != "End" || label.Name.Remove(0, label.Name.Length - 3) == "End" && (mousepos.X >= Recombine_Back.Width - 60 || mousepos.X <= 0))
                                return;
                            // Instead of rejecting far-right moves, the code clamps them. An "AT"
                            // label may go up to Width-40 and an "AA" label up to Width-10.
                            if (label.Name.Remove(0, label.Name.Length - 2) == "AT" && mousepos.X > Recombine_Back.Width - 40)
                                mousepos.X = Recombine_Back.Width - 40;
                            if (label.Name.Remove(0, label.Name.Length - 2) == "AA" && mousepos.X > Recombine_Back.Width - 10)
                                mousepos.X = Recombine_Back.Width - 10;
                            // All other sub-container labels, End labels included, are clamped to
                            // Width-84. In a 500-wide panel, a request for X=450 becomes 416. An
                            // End label therefore accepted between Width-84 and Width-60 still
                            // lands at Width-84.
                            if (label.Name.Remove(0, label.Name.Length - 2) != "AA" && label.Name.Remove(0, label.Name.Length - 2) != "AT")
                            {
                                if (mousepos.X > Recombine_Back.Width - 84)
                                    mousepos.X = Recombine_Back.Width - 84;

                            }
                        }
                        else
                        {
                            // On DrawCon, all four edges reject a non-End label: X>=Width-60,
                            // X<=0, Y<=0 or Y>=Height-20. An End label passes this check
                            // unconditionally, and no clamp is applied on this panel.
                            if ((mousepos.X >= DrawCon.Width - 60 || mousepos.X <= 0 || mousepos.Y <= 0 || mousepos.Y >= DrawCon.Height - 20) && label.Name.Remove(0, label.Name.Length - 3) != "End")
                                return;
                        }

                        #region contorlBean类型判断
                        // This step runs before the dragged label is moved, so it sees positions
                        // from the previous event. A new low point reaches End labels and the
                        // panel height one mouse move later.
                        if (label.Name.Split(new char[] { '-' }).Length == 2)          //子容器判断
                        {

                            // maxy starts at 0 and ends as the largest top Y of any child control
                            // of the panel, End labels included. An empty panel leaves it at 0.
                            int maxy = 0;
                            foreach (Control c in Recombine_Back.Controls)                   //对Controls集合中的控件进行遍历
                            {
                                if (c.Location.Y > maxy)                                 //判断并存储
                                    maxy = c.Location.Y;
                            }
                            // Each child whose name ends in "End" is pinned to maxy while keeping
                            // its stored X. Because the End label counts toward maxy, it can stay
                            // lower than everything else but is pushed back down whenever another
                            // control sits lower.
                            foreach (Control con in Recombine_Back.Controls)
                            {
                                if (con.Name.Remove(0, con.Name.Length - 3) == "End")
                                {
                                    // The record is found by Endid equal to the control's name. A
                                    // control ending in "End" with no matching record makes Find
                                    // return null, which throws and ends the event.
                                    StartorEndpropertylist.Find(item => item.Endid == con.Name).EndLoction = new Point(StartorEndpropertylist.Find(item => item.Endid == con.Name).EndLoction.X, maxy);
                                    // labelDictionary is keyed by control name. The label is moved
                                    // to the stored EndLoction so that the list entry and the
                                    // visible control agree.
                                    labelDictionary[con.Name].Location = StartorEndpropertylist.Find(item => item.Endid == con.Name).EndLoction;
                                    dragMouble_headcorrelationlabelid((Label)con);
                                }
                            }


                            // The panel is resized to leave 80 pixels below the lowest control.
                            // For example, controls at Y 40, 120 and 300 give a height of 380,
                            // which can shrink as well as grow the panel.
                            Recombine_Back.Height = maxy + 80;
                        }
                        else
                        {
                            // The same End pinning and resizing are applied to DrawCon for labels
                            // outside any sub-container.
                            int maxy = 0;
                            foreach (Control c in DrawCon.Controls)                   //对Controls集合中的控件进行遍历
                            {
                                if (c.Location.Y > maxy)                                 //判断并存储
                                    maxy = c.Location.Y;
                            }
                            foreach (Control con in DrawCon.Controls)
                            {
                                if (con.Name.Remove(0, con.Name.Length - 3) == "End")
                                {
                                    StartorEndpropertylist.Find(item => item.Endid == con.Name).EndLoction = new Point(StartorEndpropertylist.Find(item => item.Endid == con.Name).EndLoction.X, maxy);
                                    labelDictionary[con.Name].Location = StartorEndpropertylist.Find(item => item.Endid == con.Name).EndLoction;
                                    dragMouble_headcorrelationlabelid((Label)con);
                                }
                            }


                            // DrawCon's height tracks its lowest child plus 80, just as
                            // Recombine_Back's does above.
                            DrawCon.Height = maxy + 80;
                        }
                        #endregion

                        #region 箭头拖动

                        // A name ending in "AT" takes this branch. Here the cursor X is handed to
                        // the arrow record, and the label itself is placed at the arrow's midpoint
                        // instead of at the cursor.
                        if (label.Name.Remove(0, label.Name.Length - 2) == "AT")                                 //箭头尾部标签拖动
                        {
                            // AT_MOVE stays true from the first Refresh until the final redraw of
                            // this branch, and it is reset below.
                            AT_MOVE = true;
                            // The owning panel is repainted before the arrow record changes.
                            if (label.Name.Split(new char[] { '-' }).Length == 2)
                                Recombine_Back.Refresh();
                            else
                                DrawCon.Refresh();

                            // The arrow whose labelid equals this label's name is looked up. If
                            // none matches, the index is -1, the next line throws, and the catch
                            // drops the move.
                            int index = Arrowpropertylist.FindIndex(item => item.labelid == label.Name);                      //寻找箭头
                            // Only the cursor X is stored in labelloctinx. The cursor Y is not
                            // used in this branch.
                            Arrowpropertylist[index].labelloctinx = mousepos.X;
                            // The label goes to the midpoint of IntermediatePoint_two and
                            // IntermediatePoint_three, and each sum is cast to int before the
                            // integer halving. Points (100,40) and (100,200) give (100,120). Sums
                            // of 100.6 and 101 give 201, which halves to 100.
                            label.Location = new Point((int)(Arrowpropertylist[index].IntermediatePoint_two.X + Arrowpropertylist[index].IntermediatePoint_three.X) / 2, (int)(Arrowpropertylist[index].IntermediatePoint_two.Y + Arrowpropertylist[index].IntermediatePoint_three.Y) / 2);

                            // If another arrow lists this label as its tail correlation, that
                            // arrow is updated so it follows the moved label.
                            if (Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name) != null)              //联动
                            {
                                // The linked arrow now starts at the bottom centre of this label.
                                // A label at (90,110) sized 20x20 gives (100,130).
                                Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name).startPoint = new PointF(label.Location.X + label.Width / 2, label.Location.Y + label.Height);
                                // The linked arrow's own label is re-centred on that arrow's
                                // second and third intermediate points, using the same int halving
                                // as above.
                                labelDictionary[Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name).labelid].Location = new Point((int)(Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name).IntermediatePoint_two.X + Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name).IntermediatePoint_three.X) / 2, (int)(Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name).IntermediatePoint_two.Y + Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name).IntermediatePoint_three.Y) / 2);


                            }
                            // Labels inside a sub-container repaint Recombine_Back with
                            // refresh(prefix, true), while others repaint DrawCon with refresh("",
                            // false). Each time, gra is first replaced by a new Graphics for that
                            // panel.
                            if (label.Name.Split(new char[] { '-' }).Length == 2)
                            {
                                gra = Recombine_Back.CreateGraphics();
                                refresh(label.Name.Split(new char[] { '-' })[0], true);             //刷新箭头
                            }
                            else
                            {
                                gra = DrawCon.CreateGraphics();
                                refresh("", false);             //刷新箭头
                            }
                            // AT_MOVE is cleared only on normal completion. An exception above
                            // leaves it set to true.
                            AT_MOVE = false;
                        }
                        else if (label.Name.Remove(0, label.Name.Length - 2) == "AA")                   //箭头首部标签拖动
                        {

                            // about_mousepos defaults to the raw cursor point. A snap below
                            // replaces it with the anchor of the chosen target.
                            Point about_mousepos = new Point();
                            about_mousepos = mousepos;
                            /*箭头吸附相关变量值*/
                            float std = 30;                                     //衡量吸附范围大小的值
                            // gettpye records which list the snap target came from, and index_type
                            // its position in that list. Codes 1–13 are mapped to lists in the
                            // switch below, and 0 means nothing was within range.
                            int gettpye = 0;                                      //类型判断,确定吸附到哪个控件上
                            int index_type = 0;                                    //判断是谁，并返回它的下表
                            bool issubcontainer = false;                          //判断是否为子集合对象相连相连
                            // An existing attachment is kept only while the cursor stays within 30
                            // pixels of its anchor. Otherwise headcorrelationlabelid is cleared to
                            // "".
                            if (Arrowpropertylist.Find(item => item.arrowid == label.Name).headcorrelationlabelid != "")
                            {
                                // An anchor lies 32*AutoScaling pixels right of the target label's
                                // top-left, at the same Y. With AutoScaling 1.5 and a target at
                                // (200,100), the anchor is (248,100).
                                int content_x = labelDictionary[Arrowpropertylist.Find(item => item.arrowid == label.Name).headcorrelationlabelid].Location.X + (int)(32 * AutoScaling);
                                int content_y = labelDictionary[Arrowpropertylist.Find(item => item.arrowid == label.Name).headcorrelationlabelid].Location.Y;
                                float distanc_ = (float)Math.Sqrt((content_x - mousepos.X) * (content_x - mousepos.X) + (content_y - mousepos.Y) * (content_y - mousepos.Y));
                                // This check always uses the original radius of 30, because std
                                // has not shrunk yet at this point.
                                if (distanc_ > std)
                                {
                                    Arrowpropertylist.Find(item => item.arrowid == label.Name).headcorrelationlabelid = "";
                                }
                            }
                            // issubcontainer restricts every search below to targets on the same
                            // panel as the dragged head.
                            if (label.Name.Split(new char[] { '-' }).Length == 2)
                            {
                                issubcontainer = true;                                                    //是子集合
                            }
                            // Within one list the loop stops at the first entry inside the radius,
                            // which is not necessarily the nearest one in that list.
                            for (int i = 0; i < Positionpropertylist.Count; i++)                               //位置箭头吸附
                            {
                                // An entry is skipped when, in a sub-container, its id prefix
                                // before '-' differs from the label's prefix, or when, on DrawCon,
                                // its id has exactly one '-' and so belongs to a sub-container.
                                if ((issubcontainer && Positionpropertylist[i].id.Split(new char[] { '-' })[0] != label.Name.Split(new char[] { '-' })[0]) || ((!issubcontainer) && Positionpropertylist[i].id.Split(new char[] { '-' }).Length == 2))         //只对同一集合中对象判断
                                    continue;
                                int need_x = Positionpropertylist[i].Loction.X + (int)(32 * AutoScaling);             //target.Loction.X
                                int need_y = Positionpropertylist[i].Loction.Y;                                      //target.Loction.Y
                                // The Euclidean distance from the anchor to the cursor is computed
                                // with integer squares. With an anchor at (232,100) and the cursor
                                // at (250,110), it is sqrt(324+100), about 20.6, which is within
                                // 30.
                                float distance = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));  //需要的距离
                                // The comparison uses <=, so a target exactly on the radius is
                                // accepted. An equal distance in a later list also replaces the
                                // earlier match.
                                if (distance <= std)
                                {
                                    // Once std equals this distance, later lists must offer
                                    // something at least this close to take over.
                                    std = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));       //距离转换
                                    about_mousepos = new Point(need_x, need_y);                //返回结点
                                    gettpye = 1;                                               //设置类型
                                    index_type = i;                                            //设置下标
                                    // Breaking here leaves the remaining entries of this list
                                    // unchecked.
                                    break;
                                }
                            }
                            // Output entries are searched with the same rule. A hit records code
                            // 2.
                            for (int i = 0; i < Outputpropertylist.Count; i++)
                            {
                                if ((issubcontainer && Outputpropertylist[i].id.Split(new char[] { '-' })[0] != label.Name.Split(new char[] { '-' })[0]) || ((!issubcontainer) && Outputpropertylist[i].id.Split(new char[] { '-' }).Length == 2))
                                    continue;
                                int need_x = Outputpropertylist[i].Loction.X + (int)(32 * AutoScaling);             //target.Loction.X
                                int need_y = Outputpropertylist[i].Loction.Y;                                      //target.Loction.Y

                                float distance = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));  //需要的距离
                                if (distance <= std)
                                {
                                    std = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));       //距离转换
                                    about_mousepos = new Point(need_x, need_y);                //返回结点
                                    gettpye = 2;                                               //设置类型
                                    index_type = i;                                            //设置下标
                                    break;
                                }
                            }
                            // Pallet entries record code 3 when they are in range.
                            for (int i = 0; i < Palletpropertylist.Count; i++)
                            {
                                if ((issubcontainer && Palletpropertylist[i].id.Split(new char[] { '-' })[0] != label.Name.Split(new char[] { '-' })[0]) || ((!issubcontainer) && Palletpropertylist[i].id.Split(new char[] { '-' }).Length == 2))
                                    continue;
                                int need_x = Palletpropertylist[i].Loction.X + (int)(32 * AutoScaling);             //target.Loction.X
                                int need_y = Palletpropertylist[i].Loction.Y;                                      //target.Loction.Y
                                float distance = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));  //需要的距离
                                if (distance <= std)
                                {
                                    std = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));       //距离转换
                                    about_mousepos = new Point(need_x, need_y);                //返回结点
                                    gettpye = 3;                                               //设置类型
                                    index_type = i;                                            //设置下标
                                    break;
                                }
                            }
                            // EFG entries record code 4 when they are in range.
                            for (int i = 0; i < EFGpropertylist.Count; i++)
                            {
                                if ((issubcontainer && EFGpropertylist[i].id.Split(new char[] { '-' })[0] != label.Name.Split(new char[] { '-' })[0]) || ((!issubcontainer) && EFGpropertylist[i].id.Split(new char[] { '-' }).Length == 2))
                                    continue;
                                int need_x = EFGpropertylist[i].Loction.X + (int)(32 * AutoScaling);             //target.Loction.X
                                int need_y = EFGpropertylist[i].Loction.Y;                                      //target.Loction.Y
                                float distance = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));  //需要的距离
                                if (distance <= std)
                                {
                                    std = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));       //距离转换
                                    about_mousepos = new Point(need_x, need_y);                //返回结点
                                    gettpye = 4;                                               //设置类型
                                    index_type = i;                                            //设置下标
                                    break;
                                }
                            }
                            // Track entries record code 5 when they are in range.
                            for (int i = 0; i < Trackpropertylist.Count; i++)
                            {
                                if ((issubcontainer && Trackpropertylist[i].id.Split(new char[] { '-' })[0] != label.Name.Split(new char[] { '-' })[0]) || ((!issubcontainer) && Trackpropertylist[i].id.Split(new char[] { '-' }).Length == 2))
                                    continue;
                                int need_x = Trackpropertylist[i].Loction.X + (int)(32 * AutoScaling);             //target.Loction.X
                                int need_y = Trackpropertylist[i].Loction.Y;                                      //target.Loction.Y
                                float distance = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));  //需要的距离
                                if (distance <= std)
                                {
                                    std = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));       //距离转换
                                    about_mousepos = new Point(need_x, need_y);                //返回结点
                                    gettpye = 5;                                               //设置类型
                                    index_type = i;                                            //设置下标
                                    break;
                                }
                            }
                            // For start/end records, the panel filter reads Startid, but the
                            // anchor is built from EndLoction. A snap therefore attaches to the
                            // end label, with code 6, and the switch stores Endid.
                            for (int i = 0; i < StartorEndpropertylist.Count; i++)
                            {
                                if ((issubcontainer && StartorEndpropertylist[i].Startid.Split(new char[] { '-' })[0] != label.Name.Split(new char[] { '-' })[0]) || ((!issubcontainer) && StartorEndpropertylist[i].Startid.Split(new char[] { '-' }).Length == 2))
                                    continue;
                                int need_x = StartorEndpropertylist[i].EndLoction.X + (int)(32 * AutoScaling);             //target.Loction.X
                                int need_y = StartorEndpropertylist[i].EndLoction.Y;                                      //target.Loction.Y
                                float distance = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));  //需要的距离
                                if (distance <= std)
                                {
                                    std = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));       //距离转换
                                    about_mousepos = new Point(need_x, need_y); //返回结点
                                    gettpye = 6;                                               //设置类型
                                    index_type = i;                                            //设置下标
                                    break;
                                }
                            }
                            // DelayorVar entries record code 7 when they are in range.
                            for (int i = 0; i < DelayorVarpropertylist.Count; i++)
                            {
                                if ((issubcontainer && DelayorVarpropertylist[i].id.Split(new char[] { '-' })[0] != label.Name.Split(new char[] { '-' })[0]) || ((!issubcontainer) && DelayorVarpropertylist[i].id.Split(new char[] { '-' }).Length == 2))
                                    continue;
                                int need_x = DelayorVarpropertylist[i].Loction.X + (int)(32 * AutoScaling);             //target.Loction.X
                                int need_y = DelayorVarpropertylist[i].Loction.Y;                                      //target.Loction.Y
                                float distance = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));  //需要的距离
                                if (distance <= std)
                                {
                                    std = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));       //距离转换
                                    about_mousepos = new Point(need_x, need_y); //返回结点
                                    gettpye = 7;                                               //设置类型
                                    index_type = i;                                            //设置下标
                                    break;
                                }
                            }
                            // VisualCommunication entries record code 8 when they are in range.
                            for (int i = 0; i < VisualCommunicationpropertylist.Count; i++)
                            {
                                if ((issubcontainer && VisualCommunicationpropertylist[i].id.Split(new char[] { '-' })[0] != label.Name.Split(new char[] { '-' })[0]) || ((!issubcontainer) && VisualCommunicationpropertylist[i].id.Split(new char[] { '-' }).Length == 2))
                                    continue;
                                int need_x = VisualCommunicationpropertylist[i].Loction.X + (int)(32 * AutoScaling);             //target.Loction.X
                                int need_y = VisualCommunicationpropertylist[i].Loction.Y;                                      //target.Loction.Y
                                float distance = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));  //需要的距离
                                if (distance <= std)
                                {
                                    std = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));       //距离转换
                                    about_mousepos = new Point(need_x, need_y); //返回结点
                                    gettpye = 8;                                               //设置类型
                                    index_type = i;                                            //设置下标
                                    break;
                                }
                            }
                            // Serial entries record code 11, because codes 9 and 10 are reserved
                            // for the DrawCon-only lists searched further down.
                            for (int i = 0; i < Serialpropertylist.Count; i++)
                            {
                                if ((issubcontainer && Serialpropertylist[i].id.Split(new char[] { '-' })[0] != label.Name.Split(new char[] { '-' })[0]) || ((!issubcontainer) && Serialpropertylist[i].id.Split(new char[] { '-' }).Length == 2))
                                    continue;
                                int need_x = Serialpropertylist[i].Loction.X + (int)(32 * AutoScaling);             //target.Loction.X
                                int need_y = Serialpropertylist[i].Loction.Y;                                      //target.Loction.Y
                                float distance = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));  //需要的距离
                                if (distance <= std)
                                {
                                    std = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));       //距离转换
                                    about_mousepos = new Point(need_x, need_y); //返回结点
                                    gettpye = 11;                                               //设置类型
                                    index_type = i;                                            //设置下标
                                    break;
                                }
                            }
                            // PythonScript entries record code 12 when they are in range.
                            for (int i = 0; i < PythonScriptpropertylist.Count; i++)
                            {
                                if ((issubcontainer && PythonScriptpropertylist[i].id.Split(new char[] { '-' })[0] != label.Name.Split(new char[] { '-' })[0]) || ((!issubcontainer) && PythonScriptpropertylist[i].id.Split(new char[] { '-' }).Length == 2))
                                    continue;
                                int need_x = PythonScriptpropertylist[i].Loction.X + (int)(32 * AutoScaling);             //target.Loction.X
                                int need_y = PythonScriptpropertylist[i].Loction.Y;                                      //target.Loction.Y
                                float distance = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));  //需要的距离
                                if (distance <= std)
                                {
                                    std = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));       //距离转换
                                    about_mousepos = new Point(need_x, need_y); //返回结点
                                    gettpye = 12;                                               //设置类型
                                    index_type = i;                                            //设置下标
                                    break;
                                }
                            }
                            // Pause entries record code 13 when they are in range.
                            for (int i = 0; i < Pausepropertylist.Count; i++)
                            {
                                if ((issubcontainer && Pausepropertylist[i].id.Split(new char[] { '-' })[0] != label.Name.Split(new char[] { '-' })[0]) || ((!issubcontainer) && Pausepropertylist[i].id.Split(new char[] { '-' }).Length == 2))
                                    continue;
                                int need_x = Pausepropertylist[i].Loction.X + (int)(32 * AutoScaling);             //target.Loction.X
                                int need_y = Pausepropertylist[i].Loction.Y;                                      //target.Loction.Y
                                float distance = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));  //需要的距离
                                if (distance <= std)
                                {
                                    std = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));       //距离转换
                                    about_mousepos = new Point(need_x, need_y); //返回结点
                                    gettpye = 13;                                               //设置类型
                                    index_type = i;                                            //设置下标
                                    break;
                                }
                            }
                            // A sub-container head only repaints Recombine_Back. Recombination and
                            // ResetLogic targets are never considered for it.
                            if (label.Name.Split(new char[] { '-' }).Length == 2)
                            {
                                Recombine_Back.Refresh();
                            }
                            else
                            {
                                // For a DrawCon head, Recombination entries are searched without
                                // any panel filter, and a hit records code 9.
                                for (int i = 0; i < Recombinationpropertylist.Count; i++)
                                {
                                    int need_x = Recombinationpropertylist[i].Loction.X + (int)(32 * AutoScaling);             //target.Loction.X
                                    int need_y = Recombinationpropertylist[i].Loction.Y;                                      //target.Loction.Y
                                    float distance = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));  //需要的距离
                                    if (distance <= std)
                                    {
                                        std = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));       //距离转换
                                        about_mousepos = new Point(need_x, need_y); //返回结点
                                        gettpye = 9;                                               //设置类型
                                        index_type = i;                                            //设置下标
                                        break;
                                    }
                                }
                                // ResetLogic entries are likewise searched without a panel filter,
                                // and a hit records code 10.
                                for (int i = 0; i < ResetLogicpropertylist.Count; i++)
                                {
                                    int need_x = ResetLogicpropertylist[i].Loction.X + (int)(32 * AutoScaling);             //target.Loction.X
                                    int need_y = ResetLogicpropertylist[i].Loction.Y;                                      //target.Loction.Y
                                    float distance = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));  //需要的距离
                                    if (distance <= std)
                                    {
                                        std = (float)Math.Sqrt((need_x - mousepos.X) * (need_x - mousepos.X) + (need_y - mousepos.Y) * (need_y - mousepos.Y));       //距离转换
                                        about_mousepos = new Point(need_x, need_y); //返回结点
                                        gettpye = 10;                                               //设置类型
                                        index_type = i;                                            //设置下标
                                        break;
                                    }
                                }

                                // DrawCon is repainted once both DrawCon-only searches have
                                // finished.
                                DrawCon.Refresh();
                            }

                            // The arrow is found by arrowid equal to the head label's name. A
                            // missing arrow gives -1 and throws on the next line.
                            int arraw_index = Arrowpropertylist.FindIndex(item => item.arrowid == label.Name);                      //寻找箭头
                            // As in the tail branch, only the cursor X is handed to the arrow
                            // through labelloctinx.
                            Arrowpropertylist[arraw_index].labelloctinx = mousepos.X;
                            // Code 0 matches no case, so headcorrelationlabelid keeps whatever the
                            // distance check above left in it, either the old id or "".
                            switch (gettpye)
                            {
                                case 1: Arrowpropertylist[arraw_index].headcorrelationlabelid = Positionpropertylist[index_type].id; break;    //类型判断
                                case 2: Arrowpropertylist[arraw_index].headcorrelationlabelid = Outputpropertylist[index_type].id; break;
                                case 3: Arrowpropertylist[arraw_index].headcorrelationlabelid = Palletpropertylist[index_type].id; break;
                                case 4: Arrowpropertylist[arraw_index].headcorrelationlabelid = EFGpropertylist[index_type].id; break;
                                case 5: Arrowpropertylist[arraw_index].headcorrelationlabelid = Trackpropertylist[index_type].id; break;
                                // Start/end snaps store the Endid, because the anchor came from
                                // EndLoction.
                                case 6: Arrowpropertylist[arraw_index].headcorrelationlabelid = StartorEndpropertylist[index_type].Endid; break;
                                case 7: Arrowpropertylist[arraw_index].headcorrelationlabelid = DelayorVarpropertylist[index_type].id; break;
                                case 8: Arrowpropertylist[arraw_index].headcorrelationlabelid = VisualCommunicationpropertylist[index_type].id; break;
                                case 9: Arrowpropertylist[arraw_index].headcorrelationlabelid = Recombinationpropertylist[index_type].id; break;
                                case 10: Arrowpropertylist[arraw_index].headcorrelationlabelid = ResetLogicpropertylist[index_type].id; break;
                                case 11: Arrowpropertylist[arraw_index].headcorrelationlabelid = Serialpropertylist[index_type].id; break;
                                case 12: Arrowpropertylist[arraw_index].headcorrelationlabelid = PythonScriptpropertylist[index_type].id; break;
                                case 13: Arrowpropertylist[arraw_index].headcorrelationlabelid = Pausepropertylist[index_type].id; break;
                            }
                            // The arrow's endPoint becomes the snapped anchor, or the raw cursor
                            // point if nothing was in range.
                            Arrowpropertylist[arraw_index].endPoint = about_mousepos;               //刷新箭头尾部坐标
                            // The arrow's own label is re-centred on the midpoint of its second
                            // and third intermediate points, with the sum cast to int before
                            // halving.
                            labelDictionary[Arrowpropertylist.Find(item => item.arrowid == label.Name).labelid].Location = new Point((int)(Arrowpropertylist[arraw_index].IntermediatePoint_two.X + Arrowpropertylist[arraw_index].IntermediatePoint_three.X) / 2, (int)(Arrowpropertylist[arraw_index].IntermediatePoint_two.Y + Arrowpropertylist[arraw_index].IntermediatePoint_three.Y) / 2);
                            // lab is the arrow's label after re-centring, and it serves as the
                            // origin for the chained arrow below.
                            Label lab = labelDictionary[Arrowpropertylist.Find(item => item.arrowid == label.Name).labelid];
                            // Any arrow whose tail correlates with this arrow's label is moved so
                            // that it starts at the bottom centre of lab.
                            if (Arrowpropertylist.Find(item => item.tailcorrelationlabelid == Arrowpropertylist.Find(aitem => aitem.arrowid == label.Name).labelid) != null)              //联动
                            {
                                // The chained arrow starts at lab's bottom centre. A lab at
                                // (60,80) sized 30x16 gives (75,96).
                                Arrowpropertylist.Find(item => item.tailcorrelationlabelid == Arrowpropertylist.Find(aitem => aitem.arrowid == label.Name).labelid).startPoint = new PointF(lab.Location.X + lab.Width / 2, lab.Location.Y + lab.Height);
                                // The chained arrow's label is then re-centred on that arrow's own
                                // intermediate points.
                                labelDictionary[Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).labelid].Location = new Point((int)(Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).IntermediatePoint_two.X + Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).IntermediatePoint_three.X) / 2, (int)(Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).IntermediatePoint_two.Y + Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).IntermediatePoint_three.Y) / 2);
                            }

                            // The head label sits on the snap anchor, not at the cursor-centred
                            // position computed earlier.
                            label.Location = about_mousepos;

                            // The repaint follows the same panel choice as the tail branch.
                            if (label.Name.Split(new char[] { '-' }).Length == 2)
                            {
                                gra = Recombine_Back.CreateGraphics();
                                refresh(label.Name.Split(new char[] { '-' })[0], true);  //刷新箭头
                            }
                            else
                            {
                                gra = DrawCon.CreateGraphics();
                                refresh("", false);  //刷新箭头
                            }
                        }
                        #endregion
                        else
                        {
                            // Every other label is moved to the cursor first, and its list record
                            // is updated by name suffix below. If a later step throws, the label
                            // keeps this new position while its record does not.
                            label.Location = mousepos;
                            #region 标签移动                     
                            // Suffixes are compared as literal tails of the name, and the first
                            // matching branch in this order wins. A name shorter than five
                            // characters makes this Remove throw, which ends the event.
                            if (label.Name.Remove(0, label.Name.Length - 5) == "Start")                            //开始标签移动
                            {
                                // A Start label may only slide horizontally. X follows the cursor,
                                // while Y keeps the stored StartLoction.Y.
                                StartorEndpropertylist.Find(item => item.Startid == label.Name).StartLoction = new Point(mousepos.X, StartorEndpropertylist.Find(item => item.Startid == label.Name).StartLoction.Y); ////x轴浮动，Y轴不动
                                // The label is reset to the stored point, which undoes the
                                // vertical part of the move made just above.
                                labelDictionary[StartorEndpropertylist.Find(item => item.Startid == label.Name).Startid].Location = StartorEndpropertylist.Find(item => item.Startid == label.Name).StartLoction;
                                // An arrow whose tail correlates with the Start label is given
                                // this label's bottom-centre as its start point. No repaint of
                                // that arrow's label happens here.
                                if (Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name) != null)
                                    Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name).startPoint = new PointF(label.Location.X + label.Width / 2, label.Location.Y + label.Height);       //刷新关联箭头
                            }
                            else if (label.Name.Remove(0, label.Name.Length - 1) == "P")              //坐标标签移动
                            {
                                // A Position label and its correction label are separate controls.
                                // Moving this one updates Loction only and puts the partner back
                                // at its stored RedressLoction.
                                Positionpropertylist.Find(item => item.id == label.Name).Loction = mousepos;     //刷新点的坐标
                                labelDictionary[Positionpropertylist.Find(item => item.id == label.Name).Redressid].Location = Positionpropertylist.Find(item => item.id == label.Name).RedressLoction;               //对应矫正点的坐标（标签）
                                // dragMouble_createArrow is called only when the record's
                                // iscreateArrow flag is set. dragMouble_headcorrelationlabelid
                                // runs unconditionally afterwards.
                                if (Positionpropertylist.Find(item => item.id == label.Name).iscreateArrow)     //联动
                                {
                                    dragMouble_createArrow(label);
                                }
                                dragMouble_headcorrelationlabelid(label);
                            }
                            else if (label.Name.Remove(0, label.Name.Length - 2) == "PR")              //矫正点坐标
                            {
                                // Dragging a "PR" correction label updates RedressLoction and puts
                                // the main Position label back at its stored Loction.
                                Positionpropertylist.Find(item => item.Redressid == label.Name).RedressLoction = mousepos;     //刷新点的坐标
                                labelDictionary[Positionpropertylist.Find(item => item.Redressid == label.Name).id].Location = Positionpropertylist.Find(item => item.Redressid == label.Name).Loction;               //对应矫正点的坐标（标签）
                                if (Positionpropertylist.Find(item => item.Redressid == label.Name).iscreateArrow)     //联动
                                {
                                    // Both calls receive the main Position label rather than the
                                    // dragged correction label.
                                    dragMouble_createArrow(labelDictionary[Positionpropertylist.Find(item => item.Redressid == label.Name).id]);
                                }
                                dragMouble_headcorrelationlabelid(labelDictionary[Positionpropertylist.Find(item => item.Redressid == label.Name).id]);
                            }
                            else if (label.Name.Remove(0, label.Name.Length - 1) == "O")              //动作标签移动
                            {
                                // Output labels have no partner control. The record follows the
                                // cursor, and the optional create-arrow call comes before the head
                                // update.
                                Outputpropertylist.Find(item => item.id == label.Name).Loction = mousepos;
                                if (Outputpropertylist.Find(item => item.id == label.Name).iscreateArrow)//动作标签跟随动作箭头
                                    dragMouble_createArrow(label);
                                dragMouble_headcorrelationlabelid(label);//联动标签直接更新箭头坐标

                            }
                            else if (label.Name.Remove(0, label.Name.Length - 2) == "Pa")               //托盘标签移动
                            {
                                // Pallet labels follow the same paired scheme as Position labels,
                                // with the correction label found through Redressid.
                                Palletpropertylist.Find(item => item.id == label.Name).Loction = mousepos;       //刷新点的坐标
                                labelDictionary[Palletpropertylist.Find(item => item.id == label.Name).Redressid].Location = Palletpropertylist.Find(item => item.id == label.Name).RedressLoction;               //对应矫正点的坐标（标签）
                                if (Palletpropertylist.Find(item => item.id == label.Name).iscreateArrow)     //联动
                                {
                                    dragMouble_createArrow(label);
                                }
                                dragMouble_headcorrelationlabelid(label);
                            }
                            else if (label.Name.Remove(0, label.Name.Length - 3) == "PaR")              //托盘矫正标签移动
                            {
                                // Dragging a "PaR" label updates RedressLoction, and the calls
                                // below pass the main Pallet label.
                                Palletpropertylist.Find(item => item.Redressid == label.Name).RedressLoction = mousepos;       //刷新点的坐标
                                labelDictionary[Palletpropertylist.Find(item => item.Redressid == label.Name).id].Location = Palletpropertylist.Find(item => item.Redressid == label.Name).Loction;               //对应矫正点的坐标（标签）
                                if (Palletpropertylist.Find(item => item.Redressid == label.Name).iscreateArrow)     //联动
                                {
                                    dragMouble_createArrow(labelDictionary[Palletpropertylist.Find(item => item.Redressid == label.Name).id]);
                                }
                                dragMouble_headcorrelationlabelid(labelDictionary[Palletpropertylist.Find(item => item.Redressid == label.Name).id]);
                            }
                            else if (label.Name.Remove(0, label.Name.Length - 1) == "E")               //EFG标签移动
                            {
                                // EFG labels follow the single-control pattern used for Output.
                                EFGpropertylist.Find(item => item.id == label.Name).Loction = mousepos;
                                if (EFGpropertylist.Find(item => item.id == label.Name).iscreateArrow)//联动
                                    dragMouble_createArrow(label);
                                dragMouble_headcorrelationlabelid(label);//联动标签直接更新箭头坐标
                            }
                            else if (label.Name.Remove(0, label.Name.Length - 1) == "T" && label.Name.Remove(0, label.Name.Length - 2) != "AT")               //顺序运动标签移动
                            {
                                // Names ending in "AT" were already handled by the arrow branch,
                                // so only other names ending in "T" reach this Track update.
                                Trackpropertylist.Find(item => item.id == label.Name).Loction = mousepos;
                                if (Trackpropertylist.Find(item => item.id == label.Name).iscreateArrow)//联动
                                    dragMouble_createArrow(label);
                                dragMouble_headcorrelationlabelid(label);//联动标签直接更新箭头坐标
                            }

                            else if (label.Name.Remove(0, label.Name.Length - 2) == "DV")               //逻辑判断延时变量标签移动
                            {
                                // DelayorVar labels ("DV") follow the single-control pattern.
                                DelayorVarpropertylist.Find(item => item.id == label.Name).Loction = mousepos;
                                if (DelayorVarpropertylist.Find(item => item.id == label.Name).iscreateArrow)//联动
                                    dragMouble_createArrow(label);
                                dragMouble_headcorrelationlabelid(label);//联动标签直接更新箭头坐标
                            }
                            else if (label.Name.Remove(0, label.Name.Length - 2) == "VC")               //视觉通讯标签移动
                            {
                                // VisualCommunication labels ("VC") follow the single-control
                                // pattern.
                                VisualCommunicationpropertylist.Find(item => item.id == label.Name).Loction = mousepos;
                                if (VisualCommunicationpropertylist.Find(item => item.id == label.Name).iscreateArrow)//联动
                                    dragMouble_createArrow(label);
                                dragMouble_headcorrelationlabelid(label);//联动标签直接更新箭头坐标
                            }
                            else if (label.Name.Remove(0, label.Name.Length - 2) == "RC")               //结果重组标签移动
                            {
                                // Recombination labels ("RC") follow the single-control pattern.
                                Recombinationpropertylist.Find(item => item.id == label.Name).Loction = mousepos;
                                if (Recombinationpropertylist.Find(item => item.id == label.Name).iscreateArrow)//联动
                                    dragMouble_createArrow(label);
                                dragMouble_headcorrelationlabelid(label);//联动标签直接更新箭头坐标
                            }
                            else if (label.Name.Remove(0, label.Name.Length - 2) == "RL")               //复位逻辑标签移动
                            {
                                // ResetLogic labels ("RL") follow the single-control pattern.
                                ResetLogicpropertylist.Find(item => item.id == label.Name).Loction = mousepos;
                                if (ResetLogicpropertylist.Find(item => item.id == label.Name).iscreateArrow)//联动
                                    dragMouble_createArrow(label);
                                dragMouble_headcorrelationlabelid(label);//联动标签直接更新箭头坐标
                            }
                            else if (label.Name.Remove(0, label.Name.Length - 1) == "S")               //串口标签移动
                            {
                                // Serial labels end in "S" and follow the single-control pattern.
                                Serialpropertylist.Find(item => item.id == label.Name).Loction = mousepos;
                                if (Serialpropertylist.Find(item => item.id == label.Name).iscreateArrow)//联动
                                    dragMouble_createArrow(label);
                                dragMouble_headcorrelationlabelid(label);//联动标签直接更新箭头坐标
                            }
                            else if (label.Name.Remove(0, label.Name.Length - 2) == "PY")               //Python脚本标签移动
                            {
                                // PythonScript labels ("PY") follow the single-control pattern.
                                PythonScriptpropertylist.Find(item => item.id == label.Name).Loction = mousepos;
                                if (PythonScriptpropertylist.Find(item => item.id == label.Name).iscreateArrow)//联动
                                    dragMouble_createArrow(label);
                                dragMouble_headcorrelationlabelid(label);//联动标签直接更新箭头坐标
                            }
                            else if (label.Name.Remove(0, label.Name.Length - 2) == "PU")               //暂停标签移动
                            {
                                // Pause labels ("PU") follow the single-control pattern.
                                Pausepropertylist.Find(item => item.id == label.Name).Loction = mousepos;
                                if (Pausepropertylist.Find(item => item.id == label.Name).iscreateArrow)//联动
                                    dragMouble_createArrow(label);
                                dragMouble_headcorrelationlabelid(label);//联动标签直接更新箭头坐标
                            }
                            else if (label.Name.Remove(0, label.Name.Length - 3) == "End")                        //结束标签移动
                            {
                                // Unlike Start labels, an End label takes both coordinates from
                                // the cursor. The max-Y pass at the start of the next event pulls
                                // it back down if any control sits lower.
                                StartorEndpropertylist.Find(item => item.Endid == label.Name).EndLoction = new Point(mousepos.X, mousepos.Y);
                                labelDictionary[StartorEndpropertylist.Find(item => item.Endid == label.Name).Endid].Location = StartorEndpropertylist.Find(item => item.Endid == label.Name).EndLoction;
                                // The dragged End label is handed to
                                // dragMouble_headcorrelationlabelid, just as the End pinning pass
                                // does for each End control.
                                dragMouble_headcorrelationlabelid(label);
                            }
                            #endregion
                            // The last step repaints the panel the label lives on. A sub-container
                            // is refreshed by its name prefix with true, and DrawCon with "" and
                            // false, after a new Graphics is assigned to gra.
                            if (label.Name.Split(new char[] { '-' }).Length == 2)
                            {
                                gra = Recombine_Back.CreateGraphics();
                                refresh(label.Name.Split(new char[] { '-' })[0], true);  //刷新箭头
                            }
                            else
                            {
                                gra = DrawCon.CreateGraphics();
                                refresh("", false);  //刷新箭头
                            }
                        }
                    }
                }
                catch
                {

                }
            }
        }



    }
}
