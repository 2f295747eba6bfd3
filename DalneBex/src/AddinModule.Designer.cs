namespace DalneBex
{
    public partial class AddinModule
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private AddinExpress.MSO.ADXRibbonCommand rcEnvelopesAndLabelsDialog;
        private AddinExpress.MSO.ADXRibbonCommand rcLabelsDialog;
        private AddinExpress.MSO.ADXWordAppEvents adxWordEvents;
        private AddinExpress.MSO.ADXCommandBar sydatiaMailings;
        private AddinExpress.MSO.ADXCommandBarButton cbbEnvelopes;
        private AddinExpress.MSO.ADXCommandBarButton cbbLabels;
        private AddinExpress.MSO.ADXCommandBarButton cbbInsert;
        private AddinExpress.MSO.ADXCommandBarButton cbbValidate;
        private AddinExpress.MSO.ADXCommandBarButton cbbValidateRecipientList;
        private AddinExpress.MSO.ADXCommandBarButton cbbOptions;
        private AddinExpress.MSO.ADXCommandBarButton cbbAbout;
        private AddinExpress.MSO.ADXBuiltInControl adxBuiltInControl1;
        private AddinExpress.MSO.ADXCommandBar adxCommandBar1;
        private AddinExpress.MSO.ADXRibbonTab rbSydatia;
        private AddinExpress.MSO.ADXRibbonGroup rgAddresses;
        private AddinExpress.MSO.ADXRibbonButton rbEnvelopes;
        private AddinExpress.MSO.ADXRibbonButton rbLabels;
        private AddinExpress.MSO.ADXRibbonButton rbInsert;
        private AddinExpress.MSO.ADXRibbonButton rbValidate;
        private AddinExpress.MSO.ADXRibbonButton rbOptions;
        private AddinExpress.MSO.ADXRibbonButton rbAbout;
        private AddinExpress.MSO.ADXRibbonGroup rgSydatiaMailMerge;
        private AddinExpress.MSO.ADXRibbonButton rbValidateRecipientList;
        private AddinExpress.MSO.ADXRibbonGroup rgNativeGroupMailMergeStart;
        private AddinExpress.MSO.ADXRibbonTab rbMailing;
        private AddinExpress.MSO.ADXRibbonGroup rgSydatiaMailing;
        private AddinExpress.MSO.ADXRibbonButton rbValidateMailings;
        private AddinExpress.MSO.ADXRibbonButton rbInsertMailings;
        private AddinExpress.MSO.ADXRibbonGroup rgSydatiaMailMergeMailing;
        private AddinExpress.MSO.ADXRibbonButton rbValidateRecipientListMailings;
        private AddinExpress.MSO.ADXRibbonButton rbEnvelopesMailings;
        private AddinExpress.MSO.ADXRibbonButton rbLabelsMailings;
        private AddinExpress.MSO.ADXRibbonGroup rgHelp;
        private System.Windows.Forms.ImageList images16bmp;
        private AddinExpress.MSO.ADXCommandBarButton cbbHelp;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ImageList images48;
        private System.Windows.Forms.ImageList images32;
        private System.Windows.Forms.ImageList images24;
        private System.Windows.Forms.ImageList images16;
        private AddinExpress.MSO.ADXRibbonButton rbHelp;
        private AddinExpress.MSO.ADXRibbonGroup rgTest;
        private AddinExpress.MSO.ADXRibbonButton rbGetOutlookContact;
        private AddinExpress.MSO.ADXRibbonButton rbUpdateTest;
        private AddinExpress.MSO.ADXBuiltInControl adxBuiltInControl2;
        private AddinExpress.MSO.ADXRibbonCommand rcSelectRecipientsList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.rcEnvelopesAndLabelsDialog = new AddinExpress.MSO.ADXRibbonCommand(this.components);
            this.rcLabelsDialog = new AddinExpress.MSO.ADXRibbonCommand(this.components);
            this.adxWordEvents = new AddinExpress.MSO.ADXWordAppEvents(this.components);
            this.sydatiaMailings = new AddinExpress.MSO.ADXCommandBar(this.components);
            this.cbbValidate = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.images16bmp = new System.Windows.Forms.ImageList(this.components);
            this.cbbInsert = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.cbbEnvelopes = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.cbbLabels = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.cbbValidateRecipientList = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.cbbOptions = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.cbbHelp = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.cbbAbout = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxBuiltInControl1 = new AddinExpress.MSO.ADXBuiltInControl(this.components);
            this.adxCommandBar1 = new AddinExpress.MSO.ADXCommandBar(this.components);
            this.rbSydatia = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.rgAddresses = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.rbValidate = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.images32 = new System.Windows.Forms.ImageList(this.components);
            this.rbInsert = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbEnvelopes = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbLabels = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rgNativeGroupMailMergeStart = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.rgSydatiaMailMerge = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.rbValidateRecipientList = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rgHelp = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.rbOptions = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbHelp = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbAbout = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rgTest = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.rbGetOutlookContact = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbUpdateTest = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbMailing = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.rgSydatiaMailing = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.rbValidateMailings = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbInsertMailings = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbEnvelopesMailings = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rbLabelsMailings = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.rgSydatiaMailMergeMailing = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.rbValidateRecipientListMailings = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.images48 = new System.Windows.Forms.ImageList(this.components);
            this.images24 = new System.Windows.Forms.ImageList(this.components);
            this.images16 = new System.Windows.Forms.ImageList(this.components);
            this.adxBuiltInControl2 = new AddinExpress.MSO.ADXBuiltInControl(this.components);
            this.rcSelectRecipientsList = new AddinExpress.MSO.ADXRibbonCommand(this.components);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "sydatia_32x32.png");
            this.imageList1.Images.SetKeyName(1, "sydatia_32x32(1).png");
            this.imageList1.Images.SetKeyName(2, "sydatia_32x32(2).png");
            this.imageList1.Images.SetKeyName(3, "sydatia_32x32(3).png");
            this.imageList1.Images.SetKeyName(4, "sydatia_32x32(4).png");
            this.imageList1.Images.SetKeyName(5, "sydatia_32x32(5).png");
            this.imageList1.Images.SetKeyName(6, "sydatia_32x32(6).png");
            this.imageList1.Images.SetKeyName(7, "sydatia_32x32(7).png");
            this.imageList1.Images.SetKeyName(8, "sydatia_ribbon_about_32.png");
            this.imageList1.Images.SetKeyName(9, "sydatia_ribbon_envelopes_32.png");
            this.imageList1.Images.SetKeyName(10, "sydatia_ribbon_help_32.png");
            this.imageList1.Images.SetKeyName(11, "sydatia_ribbon_insert_32.png");
            this.imageList1.Images.SetKeyName(12, "sydatia_ribbon_labels_32.png");
            this.imageList1.Images.SetKeyName(13, "sydatia_ribbon_options_32.png");
            this.imageList1.Images.SetKeyName(14, "sydatia_ribbon_validate_32.png");
            this.imageList1.Images.SetKeyName(15, "sydatia_ribbon_validaterl_32.png");
            // 
            // rcEnvelopesAndLabelsDialog
            // 
            this.rcEnvelopesAndLabelsDialog.Id = "adxRibbonCommand_1fc579f2b2354af6b8f79b0acf4ba18f";
            this.rcEnvelopesAndLabelsDialog.IdMso = "EnvelopesAndLabelsDialog";
            this.rcEnvelopesAndLabelsDialog.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rcEnvelopesAndLabelsDialog.OnAction += new AddinExpress.MSO.ADXRibbonCommand_EventHandler(this.rcEnvelopesAndLabelsDialog_OnAction);
            // 
            // rcLabelsDialog
            // 
            this.rcLabelsDialog.Id = "adxRibbonCommand_ed9db47e015d4faeaedf716793a45d59";
            this.rcLabelsDialog.IdMso = "LabelsDialog";
            this.rcLabelsDialog.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rcLabelsDialog.OnAction += new AddinExpress.MSO.ADXRibbonCommand_EventHandler(this.rcLabelsDialog_OnAction);
            // 
            // adxWordEvents
            // 
            this.adxWordEvents.DocumentOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxWordEvents_DocumentOpen);
            this.adxWordEvents.Quit += new System.EventHandler(this.adxWordEvents_Quit);
            this.adxWordEvents.WindowActivate += new AddinExpress.MSO.ADXHostWindow_EventHandler(this.adxWordEvents_WindowActivate);
            this.adxWordEvents.WindowSelectionChange += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxWordEvents_WindowSelectionChange);
            this.adxWordEvents.MailMergeAfterMerge += new AddinExpress.MSO.ADXWordMailAfterMerge_EventHandler(this.adxWordEvents_MailMergeAfterMerge);
            this.adxWordEvents.MailMergeAfterRecordMerge += new AddinExpress.MSO.ADXWordMailMerge_EventHandler(this.adxWordEvents_MailMergeAfterRecordMerge);
            this.adxWordEvents.MailMergeBeforeMerge += new AddinExpress.MSO.ADXWordMailBeforeMerge_EventHandler(this.adxWordEvents_MailMergeBeforeMerge);
            this.adxWordEvents.MailMergeBeforeRecordMerge += new AddinExpress.MSO.ADXHostBeforeAction_EventHandler(this.adxWordEvents_MailMergeBeforeRecordMerge);
            this.adxWordEvents.MailMergeDataSourceLoad += new AddinExpress.MSO.ADXWordMailMerge_EventHandler(this.adxWordEvents_MailMergeDataSourceLoad);
            this.adxWordEvents.MailMergeDataSourceValidate += new AddinExpress.MSO.ADXHostAfterAction_EventHandler(this.adxWordEvents_MailMergeDataSourceValidate);
            this.adxWordEvents.MailMergeDataSourceValidate2 += new AddinExpress.MSO.ADXHostAfterAction_EventHandler(this.adxWordEvents_MailMergeDataSourceValidate2);
            // 
            // sydatiaMailings
            // 
            this.sydatiaMailings.CommandBarName = "sydatia Mailings";
            this.sydatiaMailings.CommandBarTag = "81205a6b-f17e-4257-ba2e-793a8884f664";
            this.sydatiaMailings.Controls.Add(this.cbbValidate);
            this.sydatiaMailings.Controls.Add(this.cbbInsert);
            this.sydatiaMailings.Controls.Add(this.cbbEnvelopes);
            this.sydatiaMailings.Controls.Add(this.cbbLabels);
            this.sydatiaMailings.Controls.Add(this.cbbValidateRecipientList);
            this.sydatiaMailings.Controls.Add(this.cbbOptions);
            this.sydatiaMailings.Controls.Add(this.cbbHelp);
            this.sydatiaMailings.Controls.Add(this.cbbAbout);
            this.sydatiaMailings.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaWord;
            this.sydatiaMailings.Temporary = true;
            this.sydatiaMailings.UpdateCounter = 12;
            // 
            // cbbValidate
            // 
            this.cbbValidate.Caption = "Validate";
            this.cbbValidate.ControlTag = "85d03312-db38-4532-a0bf-2268e28f208c";
            this.cbbValidate.Image = 0;
            this.cbbValidate.ImageList = this.images16bmp;
            this.cbbValidate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cbbValidate.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.cbbValidate.Temporary = true;
            this.cbbValidate.UpdateCounter = 12;
            this.cbbValidate.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.cbbValidate_Click);
            // 
            // images16bmp
            // 
            this.images16bmp.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images16bmp.ImageStream")));
            this.images16bmp.TransparentColor = System.Drawing.Color.Transparent;
            this.images16bmp.Images.SetKeyName(0, "sydatia_ribbon_validate_16.bmp");
            this.images16bmp.Images.SetKeyName(1, "sydatia_ribbon_insert_16.bmp");
            this.images16bmp.Images.SetKeyName(2, "sydatia_ribbon_envelopes_16.bmp");
            this.images16bmp.Images.SetKeyName(3, "sydatia_ribbon_labels_16.bmp");
            this.images16bmp.Images.SetKeyName(4, "sydatia_ribbon_validaterl_16.bmp");
            this.images16bmp.Images.SetKeyName(5, "sydatia_ribbon_options_16.bmp");
            this.images16bmp.Images.SetKeyName(6, "sydatia_ribbon_help_16.bmp");
            this.images16bmp.Images.SetKeyName(7, "sydatia_ribbon_about_16.bmp");
            // 
            // cbbInsert
            // 
            this.cbbInsert.Caption = "Insert";
            this.cbbInsert.ControlTag = "6a5458de-7276-4aeb-b3ea-ce5c1e3128d1";
            this.cbbInsert.Image = 1;
            this.cbbInsert.ImageList = this.images16bmp;
            this.cbbInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cbbInsert.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.cbbInsert.Temporary = true;
            this.cbbInsert.UpdateCounter = 13;
            this.cbbInsert.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.cbbInsert_Click);
            // 
            // cbbEnvelopes
            // 
            this.cbbEnvelopes.Caption = "Envelopers";
            this.cbbEnvelopes.ControlTag = "5ec43cbf-90d5-4d67-b8a6-8a4be1a6cb34";
            this.cbbEnvelopes.Image = 2;
            this.cbbEnvelopes.ImageList = this.images16bmp;
            this.cbbEnvelopes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cbbEnvelopes.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.cbbEnvelopes.Temporary = true;
            this.cbbEnvelopes.UpdateCounter = 13;
            this.cbbEnvelopes.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.cbbEnvelopers_Click);
            // 
            // cbbLabels
            // 
            this.cbbLabels.Caption = "Labels";
            this.cbbLabels.ControlTag = "0c3a4164-7306-4d70-a31f-b5d88c99f89d";
            this.cbbLabels.Image = 3;
            this.cbbLabels.ImageList = this.images16bmp;
            this.cbbLabels.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cbbLabels.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.cbbLabels.Temporary = true;
            this.cbbLabels.UpdateCounter = 12;
            this.cbbLabels.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.cbbLabels_Click);
            // 
            // cbbValidateRecipientList
            // 
            this.cbbValidateRecipientList.Caption = "Validate Recipient List";
            this.cbbValidateRecipientList.ControlTag = "bfe24734-2401-4a0a-ad08-6e635a28cd61";
            this.cbbValidateRecipientList.Image = 4;
            this.cbbValidateRecipientList.ImageList = this.images16bmp;
            this.cbbValidateRecipientList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cbbValidateRecipientList.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.cbbValidateRecipientList.Temporary = true;
            this.cbbValidateRecipientList.UpdateCounter = 13;
            this.cbbValidateRecipientList.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.cbbValidateMailMerge_Click);
            // 
            // cbbOptions
            // 
            this.cbbOptions.Caption = "Options";
            this.cbbOptions.ControlTag = "2e942cea-5beb-48a7-829c-b8f6ab9e7e84";
            this.cbbOptions.Image = 5;
            this.cbbOptions.ImageList = this.images16bmp;
            this.cbbOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cbbOptions.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.cbbOptions.Temporary = true;
            this.cbbOptions.UpdateCounter = 12;
            this.cbbOptions.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.cbbOptions_Click);
            // 
            // cbbHelp
            // 
            this.cbbHelp.Caption = "Help";
            this.cbbHelp.ControlTag = "29026910-1512-4032-aec2-2c2672ae08b2";
            this.cbbHelp.Image = 6;
            this.cbbHelp.ImageList = this.images16bmp;
            this.cbbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cbbHelp.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.cbbHelp.Temporary = true;
            this.cbbHelp.UpdateCounter = 9;
            this.cbbHelp.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.cbbHelp_Click);
            // 
            // cbbAbout
            // 
            this.cbbAbout.Caption = "About";
            this.cbbAbout.ControlTag = "ea970222-6b69-465c-8253-d6fac6d0cd4e";
            this.cbbAbout.Image = 7;
            this.cbbAbout.ImageList = this.images16bmp;
            this.cbbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cbbAbout.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.cbbAbout.Temporary = true;
            this.cbbAbout.UpdateCounter = 14;
            this.cbbAbout.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.cbbAbout_Click);
            // 
            // adxBuiltInControl1
            // 
            this.adxBuiltInControl1.CommandBar = this.adxCommandBar1;
            this.adxBuiltInControl1.ControlTag = "011f00e9-ecbf-4d41-818f-f97f043da049";
            this.adxBuiltInControl1.Id = 794;
            this.adxBuiltInControl1.ActionEx += new AddinExpress.MSO.ADXActionEx_EventHandler(this.adxBuiltInControl1_ActionEx);
            // 
            // adxCommandBar1
            // 
            this.adxCommandBar1.CommandBarName = "Menu Bar";
            this.adxCommandBar1.CommandBarTag = "21eddfdf-2a68-48a8-b565-732956b74c27";
            this.adxCommandBar1.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaWord;
            this.adxCommandBar1.UpdateCounter = 14;
            // 
            // rbSydatia
            // 
            this.rbSydatia.Caption = "sydatia";
            this.rbSydatia.Controls.Add(this.rgAddresses);
            this.rbSydatia.Controls.Add(this.rgNativeGroupMailMergeStart);
            this.rbSydatia.Controls.Add(this.rgSydatiaMailMerge);
            this.rbSydatia.Controls.Add(this.rgHelp);
            this.rbSydatia.Controls.Add(this.rgTest);
            this.rbSydatia.Id = "sydatiaTabMailingsCustom";
            this.rbSydatia.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            // 
            // rgAddresses
            // 
            this.rgAddresses.Caption = "Addresses";
            this.rgAddresses.Controls.Add(this.rbValidate);
            this.rgAddresses.Controls.Add(this.rbInsert);
            this.rgAddresses.Controls.Add(this.rbEnvelopes);
            this.rgAddresses.Controls.Add(this.rbLabels);
            this.rgAddresses.Id = "bostRibbonGroup";
            this.rgAddresses.Image = 0;
            this.rgAddresses.ImageList = this.images32;
            this.rgAddresses.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rgAddresses.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rgAddresses.Tag = 100;
            this.rgAddresses.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rbValidate
            // 
            this.rbValidate.Caption = "Validate";
            this.rbValidate.Id = "sydatiaValidate";
            this.rbValidate.Image = 0;
            this.rbValidate.ImageList = this.images32;
            this.rbValidate.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbValidate.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbValidate.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbValidate.Tag = 101;
            this.rbValidate.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbValidate_OnClick);
            this.rbValidate.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // images32
            // 
            this.images32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images32.ImageStream")));
            this.images32.TransparentColor = System.Drawing.Color.Transparent;
            this.images32.Images.SetKeyName(0, "sydatia_ribbon_validate_32.png");
            this.images32.Images.SetKeyName(1, "sydatia_ribbon_insert_32.png");
            this.images32.Images.SetKeyName(2, "sydatia_ribbon_envelopes_32.png");
            this.images32.Images.SetKeyName(3, "sydatia_ribbon_labels_32.png");
            this.images32.Images.SetKeyName(4, "sydatia_ribbon_validaterl_32.png");
            this.images32.Images.SetKeyName(5, "sydatia_ribbon_options_32.png");
            this.images32.Images.SetKeyName(6, "sydatia_ribbon_help_32.png");
            this.images32.Images.SetKeyName(7, "sydatia_ribbon_about_32.png");
            // 
            // rbInsert
            // 
            this.rbInsert.Caption = "Insert";
            this.rbInsert.Id = "sydatiaInsert";
            this.rbInsert.Image = 1;
            this.rbInsert.ImageList = this.images32;
            this.rbInsert.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbInsert.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbInsert.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbInsert.Tag = 102;
            this.rbInsert.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbInsert_OnClick);
            this.rbInsert.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rbEnvelopes
            // 
            this.rbEnvelopes.Caption = "Envelopes";
            this.rbEnvelopes.Id = "sydatiaEnvelopes";
            this.rbEnvelopes.Image = 2;
            this.rbEnvelopes.ImageList = this.images32;
            this.rbEnvelopes.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbEnvelopes.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbEnvelopes.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbEnvelopes.Tag = 103;
            this.rbEnvelopes.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbEnvelopes_OnClick);
            this.rbEnvelopes.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rbLabels
            // 
            this.rbLabels.Caption = "Labels";
            this.rbLabels.Id = "sydatiaLabels";
            this.rbLabels.Image = 3;
            this.rbLabels.ImageList = this.images32;
            this.rbLabels.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbLabels.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbLabels.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbLabels.Tag = 104;
            this.rbLabels.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbLabels_OnClick);
            this.rbLabels.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rgNativeGroupMailMergeStart
            // 
            this.rgNativeGroupMailMergeStart.Caption = "NativeGroupMailMergeStart";
            this.rgNativeGroupMailMergeStart.Id = "adxRibbonGroup_95c6a4195a054462ac80098b07363b23";
            this.rgNativeGroupMailMergeStart.IdMso = "GroupMailMergeStart";
            this.rgNativeGroupMailMergeStart.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rgNativeGroupMailMergeStart.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            // 
            // rgSydatiaMailMerge
            // 
            this.rgSydatiaMailMerge.Caption = "sydatia Mail Merge";
            this.rgSydatiaMailMerge.Controls.Add(this.rbValidateRecipientList);
            this.rgSydatiaMailMerge.Id = "sydatiaMailMerge";
            this.rgSydatiaMailMerge.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rgSydatiaMailMerge.InsertAfterIdMso = "GroupMailMergeStart";
            this.rgSydatiaMailMerge.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rgSydatiaMailMerge.Tag = 200;
            // 
            // rbValidateRecipientList
            // 
            this.rbValidateRecipientList.Caption = "Validate Recipient List";
            this.rbValidateRecipientList.Enabled = false;
            this.rbValidateRecipientList.Id = "sydatiaValidateRecipientList";
            this.rbValidateRecipientList.Image = 4;
            this.rbValidateRecipientList.ImageList = this.images32;
            this.rbValidateRecipientList.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbValidateRecipientList.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbValidateRecipientList.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbValidateRecipientList.Tag = 201;
            this.rbValidateRecipientList.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbValidateRecipientList_OnClick);
            this.rbValidateRecipientList.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rgHelp
            // 
            this.rgHelp.Caption = "Help";
            this.rgHelp.Controls.Add(this.rbOptions);
            this.rgHelp.Controls.Add(this.rbHelp);
            this.rgHelp.Controls.Add(this.rbAbout);
            this.rgHelp.Id = "adxRibbonGroup_5e2b31002a4a4a40b55de03d5384e47b";
            this.rgHelp.Image = 6;
            this.rgHelp.ImageList = this.images32;
            this.rgHelp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rgHelp.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rgHelp.Tag = 300;
            this.rgHelp.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rbOptions
            // 
            this.rbOptions.Caption = "Options";
            this.rbOptions.Id = "sydatiaOptions";
            this.rbOptions.Image = 5;
            this.rbOptions.ImageList = this.images32;
            this.rbOptions.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbOptions.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbOptions.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbOptions.Tag = 301;
            this.rbOptions.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbOprions_OnClick);
            this.rbOptions.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rbHelp
            // 
            this.rbHelp.Caption = "Help";
            this.rbHelp.Id = "adxRibbonButton_4f7905d9c1b84daf9cd55b68a9054662";
            this.rbHelp.Image = 6;
            this.rbHelp.ImageList = this.images32;
            this.rbHelp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbHelp.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbHelp.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbHelp.Tag = 302;
            this.rbHelp.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbHelp_OnClick);
            this.rbHelp.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rbAbout
            // 
            this.rbAbout.Caption = "About";
            this.rbAbout.Id = "sydatiaAbout";
            this.rbAbout.Image = 7;
            this.rbAbout.ImageList = this.images32;
            this.rbAbout.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbAbout.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbAbout.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbAbout.Tag = 303;
            this.rbAbout.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbAbout_OnClick);
            this.rbAbout.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rgTest
            // 
            this.rgTest.Caption = "Test";
            this.rgTest.Controls.Add(this.rbGetOutlookContact);
            this.rgTest.Controls.Add(this.rbUpdateTest);
            this.rgTest.Id = "adxRibbonGroup_66821e45493c4e02b5e4a63bc91c484c";
            this.rgTest.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rgTest.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rgTest.Visible = false;
            // 
            // rbGetOutlookContact
            // 
            this.rbGetOutlookContact.Caption = "(Get Outlook Contact)";
            this.rbGetOutlookContact.Id = "adxRibbonButton_0582d28b969f401fb7693acc89652964";
            this.rbGetOutlookContact.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbGetOutlookContact.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbGetOutlookContact.Visible = false;
            this.rbGetOutlookContact.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbGetOutlookContact_OnClick);
            // 
            // rbUpdateTest
            // 
            this.rbUpdateTest.Caption = "Update";
            this.rbUpdateTest.Id = "adxRibbonButton_d858dfa4587f4d9aa3a1706b2eee8059";
            this.rbUpdateTest.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbUpdateTest.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbUpdateTest.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonButton1_OnClick);
            // 
            // rbMailing
            // 
            this.rbMailing.Caption = "MAILINGS";
            this.rbMailing.Controls.Add(this.rgSydatiaMailing);
            this.rbMailing.Controls.Add(this.rgSydatiaMailMergeMailing);
            this.rbMailing.Id = "adxRibbonTab_b54bad6f604748d284ef58a9c4addc48";
            this.rbMailing.IdMso = "TabMailings";
            this.rbMailing.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            // 
            // rgSydatiaMailing
            // 
            this.rgSydatiaMailing.Caption = "sydatia";
            this.rgSydatiaMailing.Controls.Add(this.rbValidateMailings);
            this.rgSydatiaMailing.Controls.Add(this.rbInsertMailings);
            this.rgSydatiaMailing.Controls.Add(this.rbEnvelopesMailings);
            this.rgSydatiaMailing.Controls.Add(this.rbLabelsMailings);
            this.rgSydatiaMailing.Id = "adxRibbonGroup_aaf53b7f59ce4af79d824eaea9886498";
            this.rgSydatiaMailing.Image = 0;
            this.rgSydatiaMailing.ImageList = this.images32;
            this.rgSydatiaMailing.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rgSydatiaMailing.InsertBeforeIdMso = "GroupEnvelopeLabelCreate";
            this.rgSydatiaMailing.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rgSydatiaMailing.Tag = 1000;
            this.rgSydatiaMailing.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rbValidateMailings
            // 
            this.rbValidateMailings.Caption = "Validate";
            this.rbValidateMailings.Id = "adxRibbonButton_c48a49a2200b4fb4841e48a50b848385";
            this.rbValidateMailings.Image = 0;
            this.rbValidateMailings.ImageList = this.images32;
            this.rbValidateMailings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbValidateMailings.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbValidateMailings.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbValidateMailings.Tag = 1001;
            this.rbValidateMailings.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbValidate_OnClick);
            this.rbValidateMailings.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rbInsertMailings
            // 
            this.rbInsertMailings.Caption = "Insert";
            this.rbInsertMailings.Id = "adxRibbonButton_5d32c17053e64fc3b64ceb11898a3c46";
            this.rbInsertMailings.Image = 1;
            this.rbInsertMailings.ImageList = this.images32;
            this.rbInsertMailings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbInsertMailings.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbInsertMailings.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbInsertMailings.Tag = 1002;
            this.rbInsertMailings.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbInsert_OnClick);
            this.rbInsertMailings.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rbEnvelopesMailings
            // 
            this.rbEnvelopesMailings.Caption = "Envelopes";
            this.rbEnvelopesMailings.Id = "adxRibbonButton_5cdcb9485f864358b0b9f9ad03728634";
            this.rbEnvelopesMailings.Image = 2;
            this.rbEnvelopesMailings.ImageList = this.images32;
            this.rbEnvelopesMailings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbEnvelopesMailings.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbEnvelopesMailings.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbEnvelopesMailings.Tag = 1003;
            this.rbEnvelopesMailings.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbEnvelopes_OnClick);
            this.rbEnvelopesMailings.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rbLabelsMailings
            // 
            this.rbLabelsMailings.Caption = "Labels";
            this.rbLabelsMailings.Id = "adxRibbonButton_edd1799d3c4a42108a96cdb9608ad0fa";
            this.rbLabelsMailings.Image = 3;
            this.rbLabelsMailings.ImageList = this.images32;
            this.rbLabelsMailings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbLabelsMailings.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbLabelsMailings.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbLabelsMailings.Tag = 1004;
            this.rbLabelsMailings.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbLabels_OnClick);
            this.rbLabelsMailings.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // rgSydatiaMailMergeMailing
            // 
            this.rgSydatiaMailMergeMailing.Caption = "sydatia Mail Merge";
            this.rgSydatiaMailMergeMailing.Controls.Add(this.rbValidateRecipientListMailings);
            this.rgSydatiaMailMergeMailing.Id = "adxRibbonGroup_e15820e146234d1ca88e9e82fb7b2bad";
            this.rgSydatiaMailMergeMailing.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rgSydatiaMailMergeMailing.InsertAfterIdMso = "GroupMailMergeStart";
            this.rgSydatiaMailMergeMailing.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rgSydatiaMailMergeMailing.Tag = 2000;
            // 
            // rbValidateRecipientListMailings
            // 
            this.rbValidateRecipientListMailings.Caption = "Validate Recipient List";
            this.rbValidateRecipientListMailings.Enabled = false;
            this.rbValidateRecipientListMailings.Id = "adxRibbonButton_b8fc1ab8e8094812babcf6c289e1a9b1";
            this.rbValidateRecipientListMailings.Image = 4;
            this.rbValidateRecipientListMailings.ImageList = this.images32;
            this.rbValidateRecipientListMailings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.rbValidateRecipientListMailings.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rbValidateRecipientListMailings.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbValidateRecipientListMailings.Tag = 2001;
            this.rbValidateRecipientListMailings.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbValidateRecipientList_OnClick);
            this.rbValidateRecipientListMailings.PropertyChanging += new AddinExpress.MSO.ADXRibbonPropertyChanging_EventHandler(this.Ribbon_PropertyChanging);
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // images48
            // 
            this.images48.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images48.ImageStream")));
            this.images48.TransparentColor = System.Drawing.Color.Transparent;
            this.images48.Images.SetKeyName(0, "sydatia_ribbon_validate_48.png");
            this.images48.Images.SetKeyName(1, "sydatia_ribbon_insert_48.png");
            this.images48.Images.SetKeyName(2, "sydatia_ribbon_envelopes_48.png");
            this.images48.Images.SetKeyName(3, "sydatia_ribbon_labels_48.png");
            this.images48.Images.SetKeyName(4, "sydatia_ribbon_validaterl_48.png");
            this.images48.Images.SetKeyName(5, "sydatia_ribbon_options_48.png");
            this.images48.Images.SetKeyName(6, "sydatia_ribbon_help_48.png");
            this.images48.Images.SetKeyName(7, "sydatia_ribbon_about_48.png");
            // 
            // images24
            // 
            this.images24.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images24.ImageStream")));
            this.images24.TransparentColor = System.Drawing.Color.Transparent;
            this.images24.Images.SetKeyName(0, "sydatia_ribbon_validate_24.png");
            this.images24.Images.SetKeyName(1, "sydatia_ribbon_insert_24.png");
            this.images24.Images.SetKeyName(2, "sydatia_ribbon_envelopes_24.png");
            this.images24.Images.SetKeyName(3, "sydatia_ribbon_labels_24.png");
            this.images24.Images.SetKeyName(4, "sydatia_ribbon_validaterl_24.png");
            this.images24.Images.SetKeyName(5, "sydatia_ribbon_options_24.png");
            this.images24.Images.SetKeyName(6, "sydatia_ribbon_help_24.png");
            this.images24.Images.SetKeyName(7, "sydatia_ribbon_about_24.png");
            // 
            // images16
            // 
            this.images16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images16.ImageStream")));
            this.images16.TransparentColor = System.Drawing.Color.Transparent;
            this.images16.Images.SetKeyName(0, "sydatia_ribbon_validate_16.png");
            this.images16.Images.SetKeyName(1, "sydatia_ribbon_insert_16.png");
            this.images16.Images.SetKeyName(2, "sydatia_ribbon_envelopes_16.png");
            this.images16.Images.SetKeyName(3, "sydatia_ribbon_labels_16.png");
            this.images16.Images.SetKeyName(4, "sydatia_ribbon_validaterl_16.png");
            this.images16.Images.SetKeyName(5, "sydatia_ribbon_options_16.png");
            this.images16.Images.SetKeyName(6, "sydatia_ribbon_help_16.png");
            this.images16.Images.SetKeyName(7, "sydatia_ribbon_about_16.png");
            // 
            // adxBuiltInControl2
            // 
            this.adxBuiltInControl2.CommandBar = this.adxCommandBar1;
            this.adxBuiltInControl2.ControlTag = "31c391ed-2f55-4619-96ec-1376e136ffc4";
            this.adxBuiltInControl2.Id = 2246;
            this.adxBuiltInControl2.ActionEx += new AddinExpress.MSO.ADXActionEx_EventHandler(this.adxBuiltInControl2_ActionEx);
            // 
            // rcSelectRecipientsList
            // 
            this.rcSelectRecipientsList.Id = "adxRibbonCommand_3cfa81053325403498e50322eeca2770";
            this.rcSelectRecipientsList.IdMso = "MailMergeRecepientsUseExistingList";
            this.rcSelectRecipientsList.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.rcSelectRecipientsList.OnAction += new AddinExpress.MSO.ADXRibbonCommand_EventHandler(this.rcSelectRecipientsList_OnAction);
            // 
            // AddinModule
            // 
            this.AddinName = "sydatia Add-in";
            this.Description = "sydatia Add-in";
            this.DisplayAlerts = false;
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaWord;
            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
            this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);
            this.AddinBeginShutdown += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinBeginShutdown);
            this.OnSendMessage += new AddinExpress.MSO.ADXSendMessage_EventHandler(this.AddinModule_OnSendMessage);
        }
    }
}
