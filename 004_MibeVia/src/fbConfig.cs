using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Security.Cryptography;


namespace MibeVia
{
    public static class fbConfig
    {
        private static string c3_ordercode;
        public static string C3OrderCode
        {
            get { return c3_ordercode; }
        }

        private static int fxx = 0; //*S2 40 00 05/F00/I20/T20/M00/  sx=02, ix=12, tx=15,mx=18
        private static int ixx = 0; //*S2 40 00 05/F00/I20/T20/M00/  sx=02, ix=12, tx=15,mx=18
        private static int txx = 0; //*S2 40 00 05/F00/I20/T20/M00/  sx=02, ix=12, tx=15,mx=18
        private static int mxx = 0; //*S2 40 00 05/F00/I20/T20/M00/  sx=02, ix=12, tx=15,mx=18

        #region GEN

        public static bool InitFbConfig()
        {
            MainWindowInitalized = false;
            bool ret = true;
            c3_ordercode = Core.c3.IPC_RdCFGStrValue(10).Replace(" ", "");
            
            Debug.WriteLine(c3_ordercode);

            fxx = ixx = txx = mxx = 0;
            try
            {
                fxx = int.Parse(c3_ordercode.Substring(9, 2));
                ixx = int.Parse(c3_ordercode.Substring(12, 2));
                txx = int.Parse(c3_ordercode.Substring(15, 2));
                mxx = int.Parse(c3_ordercode.Substring(18, 2));
            }
            catch
            {
                ret = false;
            }


            if (ixx < 20) ret = false;

            C3_PLC = new MappingObj[16];
            PLC_C3 = new MappingObj[16];

            DeviceFilterEnabled = true;
            MainWindowInitalized = GUI_InitMainWindow();

            if (!MainWindowInitalized)
            {
                ret = false;
            }

            return ret;
        }


        public static bool isProfiBus { get { return ixx == 20; } }
        public static bool isCANopen { get { return ixx == 21; } }
        public static bool isDeviceNet { get { return ixx == 22; } }
        public static bool isEthernetPowerlink { get { return ixx == 30; } }
        public static bool isEtherCAT { get { return ixx == 31; } }
        public static bool isProfiNet { get { return ixx == 32; } }

        //*Txx-codes for DCP
        public static bool isDCP { get { return txx == 20 || txx == 70; } }

        private static void Set_SaveSettingsError()
        {
            SaveSettingsError = true;
        }

        public static bool DeviceFilterEnabled;
        private static Label SelLBL;
        private static ComboBox SelCBX;

        private static MappingObj[] PLC_C3 = new MappingObj[16];
        private static MappingObj[] C3_PLC = new MappingObj[16];

        private static int PPO;
        private static int PadWords;
        private static int PedWords;
        private static int I20_PKW = 1;

        private static int I32_AzyklischerKanal = 0;

        private static bool SaveSettingsError = false;
        private static bool MainWindowInitalized = false;

        public static bool GUI_InitMainWindow()
        {
            for (int i = 1; i <= 5; i++)
            {
                SettingCbx(i).Visible = false;
                SettingLbl(i).Visible = false;
            }

            Core.fmain.imgFieldbus.Image = GUI_GetFBImage();
            if (isDCP)
            {
                Core.fmain.lblMode.Text = Core.DB_DCP_GetRunModeStr();
            }
            Core.fmain.Text = string.Format("{0} --  {1}", Core.DB_GetGuiStr(100 + ixx), C3OrderCode);
#if (DEBUG)
            Core.fmain.Text += " DEBUG";
#endif
            Core.fmain.btnBack.Text = Core.DB_GetGuiStr(13);
            Core.fmain.btnNext.Text = Core.DB_GetGuiStr(12);
            Core.fmain.btnCancel.Text = Core.DB_GetGuiStr(10);

            if (Core.fmain.bRUNMODECHANGED)
            {
                GUI_ResetFBSettings();
                if (GUI_SaveSettingsToC3Mgr())
                {

                }
                Core.fmain.Close();
                return true;
            }

            if (GUI_InitI20_ProfiBus()) return true;
            if (GUI_InitI32_ProfiNET()) return true;
            if (GUI_InitI21_CanOpen()) return true;
            if (GUI_InitI22_DeviceNet()) return true;
            if (GUI_InitI30_EthernetPowerlink()) return true;
            if (GUI_InitI31_EtherCAT()) return true;
            return false;
        }

        private static Label SettingLbl(int no)
        {
            SelLBL = null;
            if (no == 1) SelLBL = Core.fmain.label1;
            if (no == 2) SelLBL = Core.fmain.label2;
            if (no == 3) SelLBL = Core.fmain.label3;
            if (no == 4) SelLBL = Core.fmain.label4;
            if (no == 5) SelLBL = Core.fmain.label5;
            return SelLBL;
        }

        private static ComboBox SettingCbx(int no)
        {
            SelCBX = null;
            if (no == 1) SelCBX = Core.fmain.comboBox1;
            if (no == 2) SelCBX = Core.fmain.comboBox2;
            if (no == 3) SelCBX = Core.fmain.comboBox3;
            if (no == 4) SelCBX = Core.fmain.comboBox4;
            if (no == 5) SelCBX = Core.fmain.comboBox5;
            return SelCBX;
        }

        public static bool GUI_SaveSettingsToC3Mgr()
        {
            SaveSettingsError = false;

            GUI_I20_Profibus_Save();
            GUI_I32_ProfiNet_Save();

            return !SaveSettingsError;
        }

        public static MappingObj DB_GetMappingObj(OleDbDataReader r)
        {
            MappingObj ret = new MappingObj();

            ret.IdxSidx = Core.INT_Parse(r["IDXSIDX"], 0);
            ret.Name = r["ONAME"].ToString();
            ret.Type = r["OTYPE"].ToString();
            ret.Words = Core.INT_Parse(r["WORDS"], 0);
            ret.DspWords = Core.INT_Parse(r["DSPWORDS"], 0);
            ret.Flags = Core.INT_Parse(r["FLAGS"], 0);
            ret.PdSigNo = Core.INT_Parse(r["PDSIGNO"], 0);
            ret.CANBusNo = r["CANBusNo"].ToString();
            ret.DspType = Core.INT_Parse(r["DSPTYPE"], 0);
            ret.PlcToC3 = (ret.Flags & 2) == 2;
            ret.IxxTxx = r["IXXTXX"].ToString();
            ret.REM1 = r["REM1"].ToString();

            return ret;
        }

        private static MappingObj DB_GetMappingObj_DEFAULT(int idxsidx)
        {
            MappingObj ret;
            ret = DB_GetMappingObj(idxsidx);
            ret.IsDefault = true;

            return ret;
        }

        private static MappingObj DB_GetMappingObj(int idxsidx)
        {
            OleDbDataReader r;

            if (idxsidx < 1000) return new MappingObj();
            using (r = Core.DB_GetReader(string.Format("SELECT * FROM MAPPINGOBJS WHERE IDXSIDX = {0}", idxsidx)))
                if (r.Read()) return DB_GetMappingObj(r);
            return new MappingObj();
        }


        public static void GUI_Draw_PADPED_Graph(Panel pnl, bool pad)
        {

            Pen p = new Pen(Color.Black);
            
            int cellWidth = (pnl.Width - 6) / 16; //16 data
            int cellHeight = pnl.Height - 6;


            p.Width = 3;


            int pxdwidth = cellWidth * PedWords;
            if (pad) pxdwidth = cellWidth * PadWords;

            System.Drawing.Graphics g = pnl.CreateGraphics();

            using (SolidBrush b = new SolidBrush(Core.colSeldelioGold))
                g.FillRectangle(b, new Rectangle(2, 1, pxdwidth,cellHeight));
            for (int i = 0; i <= 15; i++)
            {
           
                g.DrawRectangle(p, new Rectangle((i)*cellWidth+2, 1, cellWidth, cellHeight));
            }

            g.Dispose();
            p.Dispose();
        
        }

        public static void GUI_DrawPLC2C3(PaintEventArgs e)
        {
            Pen p = new Pen(Color.Black);
            
            int cellWidth = (e.ClipRectangle.Width - 6) / 16; //16 data
            int cellHeight = e.ClipRectangle.Height - 6;


            p.Width = 3;

            using (SolidBrush b = new SolidBrush(Core.colSeldelioGold))
                e.Graphics.FillRectangle(b, new Rectangle(2, 1, cellWidth*PadWords, cellHeight));

            for (int i = 0; i <= 15; i++)
            {
                e.Graphics.DrawRectangle(p, new Rectangle(i * cellWidth + 2, 1, cellWidth, cellHeight));
            }

            p.Dispose();
         
        }

        public static void GUI_DrawC32PLC(PaintEventArgs e)
        {
            Pen p = new Pen(Color.Black);
            
            int cellWidth = (e.ClipRectangle.Width - 6) / 16; //16 data
            int cellHeight = e.ClipRectangle.Height - 6;


            p.Width = 3;

            using (SolidBrush b = new SolidBrush(Core.colSeldelioGold))
                e.Graphics.FillRectangle(b, new Rectangle(2, 1, cellWidth * PedWords, cellHeight));

            for (int i = 0; i <= 15; i++)
            {
                e.Graphics.DrawRectangle(p, new Rectangle(i * cellWidth + 2, 1, cellWidth, cellHeight));
            }

            p.Dispose();
          
        }

        public static void GUI_PLC2C3_DoubleClicked(MouseEventArgs e)
        {
            int selindex = -1;

            if (Core.fmain.lvP2.SelectedIndices != null)
            {
              selindex = Core.fmain.lvP2.SelectedIndices[0];
              if (PLC_C3[selindex].IsDefault) return;
            }
            else return;

            if (e.Button == MouseButtons.Left)
            {

                if (isProfiBus) GUI_I20_SelectPxD(selindex, true);
                else
                if (isProfiNet) GUI_I32_SelectPxD(selindex, true);
                else
                {
                    //ext.9. Profile
                }
  
            }

        }

        public static void GUI_C32PLC_DoubleClicked(MouseEventArgs e)
        {
            int selindex = -1;
            if (Core.fmain.lvP3.SelectedIndices != null)
            {
                selindex = Core.fmain.lvP3.SelectedIndices[0];
                if (C3_PLC[selindex].IsDefault) return;
            }
            else return;

            if (e.Button == MouseButtons.Left)
            {
                if (isProfiBus) GUI_I20_SelectPxD(selindex, false);
                else
                if (isProfiNet) GUI_I32_SelectPxD(selindex, false);
                else
                {
                    //ext.9. Profile
                }

            }

        }

        public static void GUI_TabPageChanged()
        {
            GUI_SetBtnState();
        }

        private static void GUI_SetBtnState()
        {
            int tpindex = Core.fmain.tabControl1.SelectedIndex;
            Core.fmain.btnBack.Enabled = (tpindex > 0);
            Core.fmain.btnNext.Enabled = true;

            if (tpindex == 2)
            {
                Core.fmain.btnNext.Text = Core.DB_GetGuiStr(11);
            }
            else
            {
                Core.fmain.btnNext.Text = Core.DB_GetGuiStr(12);
            }
        }

        public static void USER_NextClicked()
        {
            int tpindex = Core.fmain.tabControl1.SelectedIndex;

            if (tpindex == 2)
            {
                if (GUI_SaveSettingsToC3Mgr())
                {
                    Core.fmain.Close();
                }
            }
            else
            {
                if (tpindex < 2) Core.fmain.tabControl1.SelectedIndex = tpindex + 1;
                GUI_SetBtnState();
            }
        }
        public static void USER_BackClicked()
        {
            int tpindex = Core.fmain.tabControl1.SelectedIndex;

            if (tpindex > 0) Core.fmain.tabControl1.SelectedIndex = tpindex - 1;
            GUI_SetBtnState();
        }

        public static void USER_CancelClicked()
        {
            Core.fmain.Close();
        }

        public static void USER_SettingsCanged()
        {
            if (!MainWindowInitalized) return;
            if (isProfiBus)
            {
                I20_PKW = SettingCbx(2).SelectedIndex + 1;
                I20_CalcFrame();
            }
            else
            if (isProfiNet)
            {
                I32_AzyklischerKanal = SettingCbx(2).SelectedIndex + 1;
                I32_CalcFrame();
            }
        }


        public static string GUI_Ixx_PxDname(MappingObj mo)
        {           
            if (mo.IdxSidx < 1000) return "";

            int index = mo.IdxSidx / 1000;

            int subindex = mo.IdxSidx - (index * 1000);

            return string.Format("{0}[{1}.{2}][#{3}/{4}w]  {5}", mo.Name, index, subindex, mo.PdSigNo, mo.Words, mo.Type);
        }



        private static bool GUI_Ixx_IsSelectedPxd(MappingObj m, bool isPad)
        {
            int n;

            if (isPad)
            {
                for (n = 0; n < 16; n++)
                {

                    if (m.IdxSidx == PLC_C3[n].IdxSidx) return true;

                }
            }
            else
            {
                for (n = 0; n < 16; n++)
                {

                    if (m.IdxSidx == C3_PLC[n].IdxSidx) return true;

                }
            }

            return false;
        }


        #endregion

        #region PROFIBUS
        
        private static frmMOSEL GUI_I20_CreateMoselDialog(MappingObj mo, int delTextId)
        {
            frmMOSEL frmMosel = new frmMOSEL(mo);

            frmMosel.btnOk.Text = Core.DB_GetGuiStr(11);
            frmMosel.btnCancel.Text = Core.DB_GetGuiStr(10);
            frmMosel.btnDel.Text = Core.DB_GetGuiStr(delTextId);
            frmMosel.pictureBox1.Image = GUI_GetFBImage();

            frmMosel.treeView1.Nodes.Clear();
            return frmMosel;
        }
        
        private static void GUI_I20_SelectPAD(int selindex)
        {
            frmMOSEL frmMosel = GUI_I20_CreateMoselDialog(PLC_C3[selindex], 20108);

            TreeNode currentnode = new TreeNode("DUMMY");
            MappingObj mObj;
            OleDbDataReader r = Core.DB_GetReader(string.Format("SELECT * FROM MAPPINGOBJS WHERE PDSIGNO > 0 ORDER BY ONAME"));
            while (r.Read())
            {
                mObj = DB_GetMappingObj(r);

                if (mObj.PlcToC3)
                { 
                 if(!GUI_Ixx_IsSelectedPxd(mObj, true))
                 {
                     if (currentnode.Text != mObj.GetCaption())
                     {
                         currentnode = frmMosel.treeView1.Nodes.Add(mObj.GetCaption());
                     }
                     if (mObj.IxxTxx.Contains("I20T20")) currentnode.Nodes.Add(GUI_Ixx_PxDname(mObj)).Tag = mObj;
                 }
                }
            }
            r.Close();

            frmMosel.Text = string.Format("{0} {1} = {2}", Core.DB_GetGuiStr(20107), selindex + 1, GUI_Ixx_PxDname(PLC_C3[selindex]));
            if (frmMosel.ShowDialog() != DialogResult.Cancel)
            {
                if (frmMosel.selObj.IdxSidx < 1)
                {
                    for (int n = selindex; n < 16; n++) PLC_C3[n] = frmMosel.selObj;
                }
                else
                {
                    PLC_C3[selindex] = frmMosel.selObj;
                }

                I20_CalcFrame();
                GUI_I20_UpdatePAD();
                Core.fmain.pnlP2.Refresh();
            }
        }

        private static void GUI_I20_SelectPED(int selindex)
        {
            frmMOSEL frmMosel = GUI_I20_CreateMoselDialog(C3_PLC[selindex],20109);

            TreeNode currentnode = new TreeNode("DUMMY");
            MappingObj mObj;
            OleDbDataReader r = Core.DB_GetReader(string.Format("SELECT * FROM MAPPINGOBJS WHERE PDSIGNO > 0 ORDER BY ONAME"));
            while (r.Read())
            {
                mObj = DB_GetMappingObj(r);

                if (!mObj.PlcToC3)
                {
                    if (!GUI_Ixx_IsSelectedPxd(mObj, false))
                    {
                        if (currentnode.Text != mObj.GetCaption())
                        {
                            currentnode = frmMosel.treeView1.Nodes.Add(mObj.GetCaption());
                        }
                        if (mObj.IxxTxx.Contains("I20T20")) currentnode.Nodes.Add(GUI_Ixx_PxDname(mObj)).Tag = mObj;
                    }
                }
            }
            r.Close();

            frmMosel.Text = string.Format("{0} {1} = {2}", Core.DB_GetGuiStr(20108), selindex + 1, GUI_Ixx_PxDname(C3_PLC[selindex]));

            if (frmMosel.ShowDialog() != DialogResult.Cancel)
            {
                if (frmMosel.selObj.IdxSidx < 1)
                {
                    for (int n = selindex; n < 16; n++) C3_PLC[n] = frmMosel.selObj;
                }
                else
                {
                    C3_PLC[selindex] = frmMosel.selObj;
                }

                I20_CalcFrame();
                GUI_I20_UpdatePED();
                Core.fmain.pnlP3.Refresh();
            }
        }

        private static void GUI_I20_Profibus_Save()
        {
            int n;
            if (!isProfiBus) return;

            if (DCP_RunMode < 1)
            {
                Set_SaveSettingsError();
                GUI_ShowError_NoRunModeSelected();
                return;
            }

            if (PadWords > 16)
            {
                Core.fmain.tabControl1.SelectedIndex = 1;
                Set_SaveSettingsError();
                Core.GUI_ShowConfigurationError(20000);
                return;
            }

            if (PedWords > 16)
            {
                Set_SaveSettingsError();
                Core.GUI_ShowConfigurationError(20001);
                return;
            }

            if (!I20_SetPkwMode()) Set_SaveSettingsError();
            //cbx3
            if(!I20_SetErrorReaction()) Set_SaveSettingsError();
            if (!Core.c3.IPC_WrCFGIntValue(478, PPO)) Set_SaveSettingsError();
            if (!Core.c3.IPC_WrCFGIntValue(529, PadWords)) Set_SaveSettingsError();//at15
            if (!Core.c3.IPC_WrCFGIntValue(559, PedWords)) Set_SaveSettingsError();//at16
            
            //*Profibus

            for (n = 1; n <= 16; n++)
            {
                if (!I20_SetPxD(false, n, PLC_C3[n - 1])) Set_SaveSettingsError();
                if (!I20_SetPxD(true, n, C3_PLC[n - 1])) Set_SaveSettingsError();
            }
        }



        private static bool GUI_InitI20_ProfiBus()
        {
            int n, t;
            if (!isProfiBus) return false;

            SettingLbl(2).Visible = true;
           
            SelLBL.Text = Core.c3.IPC_DB_DW_getstr(476);

            SettingCbx(2).Visible = true;
            SelCBX.Items.Clear();
            
            for (n = 1; n <= 2; n++)
            {
                SelCBX.Items.Add(Core.c3.IPC_DB_getstr(9, 7520 + n));
            }
            SelCBX.SelectedIndex = I20_GetPkwMode();


            SettingLbl(3).Visible = true;
            SelLBL.Text = Core.c3.IPC_DB_DW_getstr(477);
            SettingCbx(3).Visible = true;
            SelCBX.Items.Clear();
            
            for (n = 1; n <= 3; n++)
            {
                SelCBX.Items.Add(Core.c3.IPC_DB_getstr(9, 7500 + n));
            }
            SelCBX.SelectedIndex = I20_GetErrorReaction();

            for (n = 1; n <= 16; n++)
            {
                t = I20_GetPxD(false, n);
                PLC_C3[n - 1] = DB_GetMappingObj(t);

                t=I20_GetPxD(true, n);
                C3_PLC[n - 1] = DB_GetMappingObj(t);
            }

            DCP_T20_DoDefaultMapping();
            I20_CalcFrame();
            GUI_I20_UpdatePAD();
            GUI_I20_UpdatePED();
            GUI_SetBtnState();
            return true;
        }

        private static void GUI_I20I32_CreateMappingList_ALL(frmMOSEL dlg, bool isPAD)
        {
            TreeNode currentnode = new TreeNode("DUMMY");
            MappingObj mObj;
            OleDbDataReader r = Core.DB_GetReader(string.Format("SELECT * FROM MAPPINGOBJS WHERE PDSIGNO > 0 ORDER BY ONAME"));
            if (DeviceFilterEnabled)
            {
                while (r.Read())
                {
                    mObj = DB_GetMappingObj(r);

                    if (mObj.IxxTxx.Contains("I20T20")) //only the pads for T20
                    {
                        if (mObj.CheckPADorPED(isPAD))
                        {
                            if (!GUI_Ixx_IsSelectedPxd(mObj, isPAD))
                            {
                                if (currentnode.Text != mObj.GetCaption())
                                {
                                    currentnode = dlg.treeView1.Nodes.Add(mObj.GetCaption());
                                }
                                currentnode.Nodes.Add(GUI_Ixx_PxDname(mObj)).Tag = mObj;
                            }
                        }
                    }
                }
            }
            else
            {
                while (r.Read())
                {
                    mObj = DB_GetMappingObj(r);
                    if (mObj.CheckPADorPED(isPAD))
                    {
                        if (!GUI_Ixx_IsSelectedPxd(mObj, isPAD))
                        {
                            if (currentnode.Text != mObj.GetCaption())
                            {
                                currentnode = dlg.treeView1.Nodes.Add(mObj.GetCaption());
                            }
                            currentnode.Nodes.Add(GUI_Ixx_PxDname(mObj)).Tag = mObj;
                        }
                    }
                }
            }
            r.Close();
        }

        private static void GUI_I20_SelectPxD(int selindex, bool isPAD)
        {
            int n_guistr1, n_guistr2;
            MappingObj mo;

            if (isPAD)
            {
                n_guistr1 = 20108;
                n_guistr2 = 20107;
                mo = PLC_C3[selindex];
            }
            else
            {
                n_guistr1 = 20118;
                n_guistr2 = 20117;
                mo = C3_PLC[selindex];
            }


            frmMOSEL frmMosel = GUI_I20_CreateMoselDialog(mo, n_guistr1);
            GUI_I20I32_CreateMappingList_ALL(frmMosel, isPAD);

            frmMosel.Text = string.Format("{0} {1} = {2}", Core.DB_GetGuiStr(n_guistr2), selindex + 1, GUI_Ixx_PxDname(mo));
            if (frmMosel.ShowDialog() != DialogResult.Cancel)
            {
                if (isPAD)
                {
                    if (frmMosel.selObj.IdxSidx < 1)
                    {
                        for (int n = selindex; n < 16; n++) PLC_C3[n] = frmMosel.selObj;
                    }
                    else
                    {
                        PLC_C3[selindex] = frmMosel.selObj;
                    }

                    I20_CalcFrame();
                    GUI_I20_UpdatePAD();
                    Core.fmain.pnlP2.Refresh();
                }
                else
                {
                    if (frmMosel.selObj.IdxSidx < 1)
                    {
                        for (int n = selindex; n < 16; n++) C3_PLC[n] = frmMosel.selObj;
                    }
                    else
                    {
                        C3_PLC[selindex] = frmMosel.selObj;
                    }

                    I20_CalcFrame();
                    GUI_I20_UpdatePED();
                    Core.fmain.pnlP3.Refresh();
                }
            }
        }

        private static void GUI_I20_UpdatePAD()
        {
            Core.fmain.lvP2.Items.Clear();
            Core.fmain.lvP2.Columns[0].Text = Core.DB_GetGuiStr(20100);
            Core.fmain.lvP2.Columns[0].TextAlign = HorizontalAlignment.Right;
            Core.fmain.lvP2.Columns[0].Width = Core.fmain.lvP2.Width / 5;
            
            Core.fmain.lvP2.Columns[1].Text = Core.DB_GetGuiStr(20101);
            Core.fmain.lvP2.Columns[1].TextAlign = HorizontalAlignment.Left;
            Core.fmain.lvP2.Columns[1].Width = Core.fmain.lvP2.Width - Core.fmain.lvP2.Columns[0].Width;

            ListViewItem li;
            MappingObj m;
            for (int n = 1; n <= 16; n++)
            {

                m = PLC_C3[n - 1];
                if (m.IdxSidx > 0)
                {
                    li = Core.fmain.lvP2.Items.Add(string.Format("PAD {0}", n));
                    li.SubItems.Add(GUI_Ixx_PxDname(m));
                    if (m.IsDefault) li.BackColor = Color.Yellow;
                }
                else
                {
                    if (n < 16 && PadWords < 16)
                    {
                        li = Core.fmain.lvP2.Items.Add("");
                        li.SubItems.Add(Core.DB_GetGuiStr(20109));
                    }
                    break;
                }
            }

            if (PadWords > 16)
            {
                Core.fmain.tabControl1.SelectedIndex = 1;
                Core.GUI_ShowConfigurationError(20000);
            }

        }
        private static void GUI_I20_UpdatePED()
        {
            Core.fmain.lvP3.Items.Clear();
            Core.fmain.lvP3.Columns[0].Text = Core.DB_GetGuiStr(20110);
            Core.fmain.lvP3.Columns[0].TextAlign = HorizontalAlignment.Right;
            Core.fmain.lvP3.Columns[0].Width = Core.fmain.lvP3.Width / 5;
            
            Core.fmain.lvP3.Columns[1].Text = Core.DB_GetGuiStr(20111);
            Core.fmain.lvP3.Columns[1].TextAlign = HorizontalAlignment.Left;
            Core.fmain.lvP3.Columns[1].Width = Core.fmain.lvP3.Width - Core.fmain.lvP3.Columns[0].Width;

            ListViewItem li;
            MappingObj m;
            for (int n = 1; n <= 16; n++)
            {

                m = C3_PLC[n - 1];
                if (m.IdxSidx > 0)
                {
                    li = Core.fmain.lvP3.Items.Add(string.Format("PED {0}", n));
                    li.SubItems.Add(GUI_Ixx_PxDname(m));
                    if (m.IsDefault) li.BackColor = Color.Yellow;
                }
                else
                {
                    if (n < 16 && PedWords < 16)
                    {
                        li = Core.fmain.lvP3.Items.Add("");
                        li.SubItems.Add(Core.DB_GetGuiStr(20119));
                    }
                    break;
                }
            }

            if (PedWords > 16)
            {
                Core.GUI_ShowConfigurationError(20001);
            }
        }
        private static int I20_GetPxD(bool ped, int n)
        {
            //*Hier kommen die Idx Sidx
            int hibyte = 0;
            int lowbyte = 0;
            int ret;

            int guiId = 500 + n;
            if (n > 8) guiId = 4500 + n - 8;
            if (ped) guiId += 30;  //*501->531

            ret = 0;
            Core.c3.IPC_RdCFGIntValue(guiId, ref hibyte, 0);

            if (hibyte > 0)
            {
                ret = hibyte * 1000;

                guiId += 10;//*1xx
                Core.c3.IPC_RdCFGIntValue(guiId, ref lowbyte, -1);
                if (lowbyte >= 0) ret = ret + lowbyte;
            }
            return ret;
        }

        private static bool I20_SetPxD(bool ped, int n, MappingObj m)
        {
            int hibyte;
            int lowbyte;

            int guiId = 500 + n;
            if (n > 8) guiId = 4500 + n - 8;
            if (ped) guiId += 30;  //*501->531

            hibyte = m.IdxSidx / 1000;
            lowbyte = m.IdxSidx - (hibyte * 1000);

            if (Core.c3.IPC_WrCFGIntValue(guiId, hibyte))
            {
                guiId += 10;
                Core.c3.IPC_WrCFGIntValue(guiId, lowbyte);
                guiId += 10;
                Core.c3.IPC_WrCFGIntValue(guiId, m.PdSigNo);
            }
            else
            {
                return false;
            }

            return true;
        }

        private static int I20_GetPkwMode()
        {
            Core.c3.IPC_RdCFGIntValue(476, ref I20_PKW, 1);

            if (I20_PKW < 1) I20_PKW = 1;

            return I20_PKW - 1;
        }

        private static bool I20_SetPkwMode()
        {
            return (Core.c3.IPC_WrCFGIntValue(476, I20_PKW));
        }

        private static int I20_GetErrorReaction()
        {
            int errorreaction = 0;
            Core.c3.IPC_RdCFGIntValue(477, ref errorreaction, 1);

            if (errorreaction < 1) errorreaction = 2;

            return errorreaction - 1;
        }

        private static bool I20_SetErrorReaction()
        {
            return (Core.c3.IPC_WrCFGIntValue(477, SettingCbx(3).SelectedIndex + 1));
        }

        private static void I20_CalcFrame()
        {
            PadWords = 0;
            PedWords = 0;
            for (int n = 0; n < 16; n++)
            {
                PadWords += PLC_C3[n].Words;
                PedWords += C3_PLC[n].Words;
            }

            PPO = I20_PPO_Calc(PadWords, PedWords, I20_PKW);

            Debug.WriteLine(string.Format("PPO: {0}", PPO));
            Core.fmain.lblINFO.Text = string.Format("{0} PAD {1}w  PED {2}w", 
                                     Core.c3.IPC_DB_getstr(9, 7600+PPO), PadWords, PedWords);
        }

        private static int I20_PAD_FreeWords
        {
            get
            {
                return 16 - PadWords;
            }
        }

        private static int I20_PED_FreeWords
        {
            get
            {
                return 16 - PedWords;
            }
        }

        private static int I20_PPO_Calc(int sizePAD, int sizePED, int PKW)
        {
            int maxwords = 0;

            if (sizePAD <= sizePED)
            {
                maxwords = sizePED;
            }
            else
            {
                maxwords = sizePAD;
            }

            if (PKW < 1) PKW = 1;

            if (PKW == 1)
            {
                switch (maxwords)
                {
                    case 2: return 3;
                    case 3: return 5;
                    case 4: return 6;
                    case 5: return 7;
                    case 6: return 4;
                    case 7: return 8;
                    case 8: return 9;
                    case 9: return 38;
                    case 10: return 39;
                    case 11: return 40;
                    case 12: return 41;
                    case 13: return 42;
                    case 14: return 43;
                    case 15: return 44;
                    case 16: return 45;
                    default: return 3;
                }
            }
            else
            if (PKW == 2)
            {
                switch (maxwords)
                {
                    case 2: return 1;
                    case 3: return 10;
                    case 4: return 11;
                    case 5: return 12;
                    case 6: return 2;
                    case 7: return 13;
                    case 8: return 14;
                    case 9: return 30; 
                    case 10: return 31;
                    case 11: return 32;
                    case 12: return 33;
                    case 13: return 34;
                    case 14: return 35;
                    case 15: return 36;
                    case 16: return 37;
                    default: return 1;
                }
            }
            else
            {
                switch (maxwords)
                {
                    case 2: return 15;
                    case 3: return 16;
                    case 4: return 17;
                    case 5: return 18;
                    case 6: return 19;
                    case 7: return 20;
                    case 8: return 21;
                    case 9: return 22;
                    case 10: return 23;
                    case 11: return 24;
                    case 12: return 25;
                    case 13: return 26;
                    case 14: return 27;
                    case 15: return 28;
                    case 16: return 29;
                   default: return 15;
                }
            }
        }

        #endregion
        #region PROFINET

        private static int I32_GetAzyklischerKanal()
        {
            I32_AzyklischerKanal = 0;
            Core.c3.IPC_RdCFGIntValue(4601, ref I32_AzyklischerKanal, 1);

            if (I32_AzyklischerKanal < 1) I32_AzyklischerKanal = 1;

            return I32_AzyklischerKanal - 1;
        }

        private static bool I32_SetAzyklischerKanal()
        {
            return (Core.c3.IPC_WrCFGIntValue(4601, I32_AzyklischerKanal));
        }

        private static int I32_GetErrorReaction()
        {
            int errorreaction = 0;
            Core.c3.IPC_RdCFGIntValue(4602, ref errorreaction, 1);

            if (errorreaction < 1) errorreaction = 2;

            return errorreaction - 1;
        }

        private static bool I32_SetErrorReaction()
        {
            return (Core.c3.IPC_WrCFGIntValue(4602, SettingCbx(3).SelectedIndex + 1));
        }

        private static int I32_GetPxD(bool ped, int n)
        {
            int guiId = 4630 + n;
            if (ped) guiId +=40;

            int ret = 0;
            Core.c3.IPC_RdCFGIntValue(guiId, ref ret, 0);      

           return ret;
        }

        private static bool I32_SetPxD(bool ped, int n, MappingObj m)
        {
            int guiId = 4630 + n;
            if (ped) guiId += 40;
            
            if (Core.c3.IPC_WrCFGIntValue(guiId, m.IdxSidx))
            {
                guiId += 20;
                Core.c3.IPC_WrCFGIntValue(guiId, m.PdSigNo);
            }
            else
            {
                return false;
            }

            return true;
        }

        private static void GUI_ShowError_NoRunModeSelected()
        {
            Core.GUI_ShowError(20999, Core.DB_GetErrorStr(20999),
             Core.DB_GetErrorStr(20998), null, null);
        }

        private static void DCP_T20_DoDefaultMapping()
        {
            OleDbDataReader rd;
            string[] padsidx, pedsidx;
            int numpads, numpeds;

            if(!isDCP) return;
            if (txx != 20) return;

            if (DCP_RunMode < 1)
            {
                GUI_ShowError_NoRunModeSelected();
                return;
            }

            rd = Core.DB_GetReader(string.Format("SELECT * FROM DCPT20Default WHERE IxxTxx = 'I{0}T{1}' and DCPrunMode = {2}", ixx, txx, DCP_RunMode));

            padsidx = null;
            pedsidx = null;
            numpads = -1;
            numpeds = -1;

            if(rd.Read())
            {
                padsidx = rd["PAD"].ToString().Split(new char[] { ';' });
                pedsidx = rd["PED"].ToString().Split(new char[] { ';' });
                numpads = (int)rd["PADno"];
                numpeds = (int)rd["PEDno"];
            }

            rd.Dispose();

            if (!PAD_PED_isEmpty)
            {
                for (int i = 0; i < numpads; i++)
                {
                    PLC_C3[i].SetAsDefault();
                }
                for (int i = 0; i < numpeds; i++)
                {
                    C3_PLC[i].SetAsDefault();
                }
            }
            else
            {
                for (int i = 0; i < numpads; i++)
                {
                    PLC_C3[i] = DB_GetMappingObj_DEFAULT(int.Parse(padsidx[i]));
                }
                for (int i = 0; i < numpeds; i++)
                {
                    C3_PLC[i] = DB_GetMappingObj_DEFAULT(int.Parse(pedsidx[i]));
                }
            }
        }

        public static bool DCP_RM1_Volumenstromregelung { get { return DCP_RunMode == 1; } }
        public static bool DCP_RM2_Druckregelung { get { return DCP_RunMode == 2; } }
        public static bool DCP_RM3_VolumenstromregelungMitDruckregelung { get { return DCP_RunMode == 3; } }
        public static bool DCP_RM4_LoadSensing { get { return DCP_RunMode == 4; } }

        public static int DCP_RunMode = 0;
        public static string DCP_RunModeStr = "";

        public static bool PAD_PED_isEmpty
        {
            get
            {
                if (PLC_C3[0].IdxSidx > 0) return false;
                if (C3_PLC[0].IdxSidx > 0) return false;
                return true;
            }
        }


        private static void I32_CalcFrame()
        {
            PadWords = 0;
            PedWords = 0;

            for (int n = 0; n < 16; n++)
            {
                PadWords += PLC_C3[n].Words;
                PedWords += C3_PLC[n].Words;
            }

            PPO = I20_PPO_Calc(PadWords, PedWords, I32_AzyklischerKanal);
            int wordcnt = PadWords;
            if (PedWords > PadWords) wordcnt = PedWords;

            Debug.WriteLine(string.Format("PPO: {0}", PPO));
            Core.fmain.lblINFO.Text = string.Format("{0} I/O {1} Worte (PPO{2})",
                                Core.c3.IPC_DB_getstr(9, 16210+I32_AzyklischerKanal),
                                wordcnt, PPO);
        }


        private static void GUI_I32_UpdatePAD()
        {
            Core.fmain.lvP2.Items.Clear();
            Core.fmain.lvP2.Columns[0].Text = Core.DB_GetGuiStr(20100);
            Core.fmain.lvP2.Columns[0].TextAlign = HorizontalAlignment.Right;
            Core.fmain.lvP2.Columns[0].Width = Core.fmain.lvP2.Width / 5;
            
            Core.fmain.lvP2.Columns[1].Text = Core.DB_GetGuiStr(20101);
            Core.fmain.lvP2.Columns[1].TextAlign = HorizontalAlignment.Left;
            Core.fmain.lvP2.Columns[1].Width = Core.fmain.lvP2.Width - Core.fmain.lvP2.Columns[0].Width;

            ListViewItem li;
            MappingObj m;
            for (int n = 1; n <= 16; n++)
            {

                m = PLC_C3[n - 1];
                if (m.IdxSidx > 0)
                {
                    li = Core.fmain.lvP2.Items.Add(string.Format("PAD {0}", n));
                    li.SubItems.Add(GUI_Ixx_PxDname(m));
                    if (m.IsDefault) li.BackColor = Color.Yellow;

                }
                else
                {
                    if (n < 16 && PadWords < 16)
                    {
                        li = Core.fmain.lvP2.Items.Add("");
                        li.SubItems.Add(Core.DB_GetGuiStr(20109));
                    }
                    break;
                }
            }
        }

        private static void GUI_I32_UpdatePED()
        {
            Core.fmain.lvP3.Items.Clear();
            Core.fmain.lvP3.Columns[0].Text = Core.DB_GetGuiStr(20110);
            Core.fmain.lvP3.Columns[0].TextAlign = HorizontalAlignment.Right;
            Core.fmain.lvP3.Columns[0].Width = Core.fmain.lvP3.Width / 5;

            Core.fmain.lvP3.Columns[1].Text = Core.DB_GetGuiStr(20111);
            Core.fmain.lvP3.Columns[1].TextAlign = HorizontalAlignment.Left;
            Core.fmain.lvP3.Columns[1].Width = Core.fmain.lvP3.Width - Core.fmain.lvP3.Columns[0].Width;

            ListViewItem li;
            MappingObj m;
            for (int n = 1; n <= 16; n++)
            {

                m = C3_PLC[n - 1];
                if (m.IdxSidx > 0)
                {
                    li = Core.fmain.lvP3.Items.Add(string.Format("PED {0}", n));
                    li.SubItems.Add(GUI_Ixx_PxDname(m));
                    if (m.IsDefault) li.BackColor = Color.Yellow;
                }
                else
                {
                    if (n < 16 && PedWords < 16)
                    {
                        li = Core.fmain.lvP3.Items.Add("");
                        li.SubItems.Add(Core.DB_GetGuiStr(20119));
                    }
                    break;
                }
            }
        }
        private static void GUI_I32_SelectPxD(int selindex, bool isPAD)
        {
            int n_guistr1, n_guistr2;
            MappingObj mo;

            if (isPAD)
            {
                n_guistr1 = 20108;
                n_guistr2 = 20107;
                mo = PLC_C3[selindex];
            }
            else
            {
                n_guistr1 = 20118;
                n_guistr2 = 20117;
                mo = C3_PLC[selindex];
            }


            frmMOSEL frmMosel = GUI_I20_CreateMoselDialog(mo, n_guistr1);
            GUI_I20I32_CreateMappingList_ALL(frmMosel, isPAD);

            frmMosel.Text = string.Format("{0} {1} = {2}", Core.DB_GetGuiStr(n_guistr2), selindex + 1, GUI_Ixx_PxDname(mo));

            if (frmMosel.ShowDialog() != DialogResult.Cancel)
            {
                if (isPAD)
                {
                    if (frmMosel.selObj.IdxSidx < 1)
                    {
                        for (int n = selindex; n < 16; n++) PLC_C3[n] = frmMosel.selObj;
                    }
                    else
                    {
                        PLC_C3[selindex] = frmMosel.selObj;
                    }

                    I32_CalcFrame();
                    GUI_I32_UpdatePAD();
                    Core.fmain.pnlP2.Refresh();
                }
                else
                {
                    if (frmMosel.selObj.IdxSidx < 1)
                    {
                        for (int n = selindex; n < 16; n++) C3_PLC[n] = frmMosel.selObj;
                    }
                    else
                    {
                        C3_PLC[selindex] = frmMosel.selObj;
                    }

                    I32_CalcFrame();
                    GUI_I32_UpdatePED();
                    Core.fmain.pnlP3.Refresh();
                }
            }
        }
        private static void GUI_I32_ProfiNet_Save()
        {
            int n;

            if (!isProfiNet) return;

            if (DCP_RunMode < 1)
            {
                Set_SaveSettingsError();
                GUI_ShowError_NoRunModeSelected();
                return;
            }

            if (PadWords > 16)
            {
                Core.fmain.tabControl1.SelectedIndex = 1;
                Set_SaveSettingsError();
                Core.GUI_ShowConfigurationError(20000);
                return;
            }

            if (PedWords > 16)
            {
                Set_SaveSettingsError();
                Core.GUI_ShowConfigurationError(20001);
                return;
            }

            if (!I32_SetAzyklischerKanal()) Set_SaveSettingsError();
            //cbx3
            if (!I32_SetErrorReaction()) Set_SaveSettingsError();
            if (!Core.c3.IPC_WrCFGIntValue(4600, 0)) Set_SaveSettingsError();
            if (!Core.c3.IPC_WrCFGIntValue(4603, PPO)) Set_SaveSettingsError();
            if (!Core.c3.IPC_WrCFGIntValue(4630, PadWords)) Set_SaveSettingsError();//at15
            if (!Core.c3.IPC_WrCFGIntValue(4670, PedWords)) Set_SaveSettingsError();//at16

            for (n = 1; n <= 16; n++)
            {
                if (!I32_SetPxD(false, n, PLC_C3[n - 1])) Set_SaveSettingsError();
                if (!I32_SetPxD(true, n, C3_PLC[n - 1])) Set_SaveSettingsError();
            }

        }


        private static bool GUI_InitI32_ProfiNET()
        {
            int n,t;
            if (!isProfiNet) return false;

            SettingLbl(2).Visible = true;
            SelLBL.Text = Core.c3.IPC_DB_DW_getstr(4601);

            SettingCbx(2).Visible = true;
            SelCBX.Items.Clear();

            for (n = 1; n <= 3; n++)
            {
                SelCBX.Items.Add(Core.c3.IPC_DB_getstr(9, 16210 + n));
            }
            SelCBX.SelectedIndex = I32_GetAzyklischerKanal();
 
            SettingLbl(3).Visible = true;
            SelLBL.Text = Core.c3.IPC_DB_DW_getstr(4602);
            SettingCbx(3).Visible = true;
            SelCBX.Items.Clear();

            for (n = 1; n <= 3; n++)
            {
                SelCBX.Items.Add(Core.c3.IPC_DB_getstr(9, 7500 + n));
            }
            SelCBX.SelectedIndex = I32_GetErrorReaction();

            for (n = 1; n <= 16; n++)
            {
                t = I32_GetPxD(false, n);
                PLC_C3[n - 1] = DB_GetMappingObj(t);

                t = I32_GetPxD(true, n);
                C3_PLC[n - 1] = DB_GetMappingObj(t);
            }

            DCP_T20_DoDefaultMapping();
            I32_CalcFrame();
            GUI_I32_UpdatePAD();
            GUI_I32_UpdatePED();
            GUI_SetBtnState();
            return true;
        }
        #endregion

        #region REST
        private static bool GUI_InitI21_CanOpen()
        {
            if (!isCANopen) return false;
            return false;
        }

        private static bool GUI_InitI22_DeviceNet()
        {
            if (!isDeviceNet) return false;
            return false;
        }

        private static bool GUI_InitI30_EthernetPowerlink()
        {
            if (!isEthernetPowerlink) return false;
            return false;
        }

        private static bool GUI_InitI31_EtherCAT()
        {
            if (!isEtherCAT) return false;
            return false;
        }

        public static Image GUI_GetFBImage()
        {
            if(isProfiBus) return MibeVia.Properties.Resources.I20Profibus;
            if (isCANopen) return MibeVia.Properties.Resources.I21CANopen;
            if (isDeviceNet) return MibeVia.Properties.Resources.I22Devicenet;
            if (isEthernetPowerlink) return MibeVia.Properties.Resources.I30EthernetPowerlink;
            if (isEtherCAT) return MibeVia.Properties.Resources.I31EtherCAT;
            if(isProfiNet) return MibeVia.Properties.Resources.I32ProfiNet;
            return MibeVia.Properties.Resources.Seldelio;
        }

        public static void GUI_ResetFBSettings()
        {
            int n;

            if (isProfiBus)
            {
                Core.c3.IPC_WrCFGIntValue(470,0);
                Core.c3.IPC_WrCFGIntValue(476,0);//*PKW-Kanal
                Core.c3.IPC_WrCFGIntValue(477,0);//*Error reaction
                Core.c3.IPC_WrCFGIntValue(478,0);//*PPO
                Core.c3.IPC_WrCFGIntValue(529,0);//*PADSIZE
                Core.c3.IPC_WrCFGIntValue(559,0);//*PEDSIZE

                //*Profibus
                for (n = 1; n <= 8; n++)
                {
                    Core.c3.IPC_WrCFGIntValue(500 + n, 0);
                    Core.c3.IPC_WrCFGIntValue(510 + n, 0);
                    Core.c3.IPC_WrCFGIntValue(520 + n, 0);
                    Core.c3.IPC_WrCFGIntValue(530 + n, 0);
                    Core.c3.IPC_WrCFGIntValue(540 + n, 0);
                    Core.c3.IPC_WrCFGIntValue(550 + n, 0);

                    Core.c3.IPC_WrCFGIntValue(4500 + n, 0);
                    Core.c3.IPC_WrCFGIntValue(4510 + n, 0);
                    Core.c3.IPC_WrCFGIntValue(4520 + n, 0);
                    Core.c3.IPC_WrCFGIntValue(4530 + n, 0);
                    Core.c3.IPC_WrCFGIntValue(4540 + n, 0);
                    Core.c3.IPC_WrCFGIntValue(4550 + n, 0);

                   
                }
                
                GUI_InitI20_ProfiBus();
            }
            else
            if (isProfiNet)
            {
                //*Profinet
                for (n = 4600; n <= 4603; n++)
                {

                    Core.c3.IPC_WrCFGIntValue(n, 0);
                }
                
                Core.c3.IPC_WrCFGIntValue(4630, 0);//*PADSIZE
                Core.c3.IPC_WrCFGIntValue(4670, 0);//*PEDSIZE

                for (n = 4631; n <= 4646; n++)
                {

                    Core.c3.IPC_WrCFGIntValue(n, 0);
                    Core.c3.IPC_WrCFGIntValue(n + 20, 0);
                    Core.c3.IPC_WrCFGIntValue(n + 40, 0);
                    Core.c3.IPC_WrCFGIntValue(n + 60, 0);
                }

                GUI_InitI32_ProfiNET();
            }
        }
        #endregion 
    }
}
