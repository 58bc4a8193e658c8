#pragma warning disable 1591

namespace DorroTra.Android {
	
	
	/// <summary>
	///  Aapt generated file that provides access to resources by their
	///  generated Java identifiers.
	/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		public partial class Color {
			
			// aapt resource value: 2131099648
			public const int deselected_nav_button = 2131099648;
			
			// aapt resource value: 2131099649
			public const int selected_nav_button = 2131099649;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 2130837504
			public const int bgRedGradient = 2130837504;
			
			// aapt resource value: 2130837505
			public const int bgWhiteGradient = 2130837505;
			
			// aapt resource value: 2130837506
			public const int button_frame_highlighted = 2130837506;
			
			// aapt resource value: 2130837507
			public const int button_frame_normal = 2130837507;
			
			// aapt resource value: 2130837508
			public const int deselected_tab_button = 2130837508;
			
			// aapt resource value: 2130837509
			public const int ic_assignment_white_24px = 2130837509;
			
			// aapt resource value: 2130837510
			public const int ic_attach_money_white_24px = 2130837510;
			
			// aapt resource value: 2130837511
			public const int ic_card_travel = 2130837511;
			
			// aapt resource value: 2130837512
			public const int ic_credit_card_white_24px = 2130837512;
			
			// aapt resource value: 2130837513
			public const int ic_list_bulleted = 2130837513;
			
			// aapt resource value: 2130837514
			public const int ic_perm_contact_calendar = 2130837514;
			
			// aapt resource value: 2130837515
			public const int ic_power_settings_new = 2130837515;
			
			// aapt resource value: 2130837516
			public const int roundBlackBorder = 2130837516;
			
			// aapt resource value: 2130837517
			public const int selected_tab_button = 2130837517;
			
			// aapt resource value: 2130837518
			public const int zalrilin_logo_menu = 2130837518;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 2131558467
			public const int ALT = 2131558467;
			
			// aapt resource value: 2131558468
			public const int CTRL = 2131558468;
			
			// aapt resource value: 2131558572
			public const int ConnectButton = 2131558572;
			
			// aapt resource value: 2131558578
			public const int DeviceListView = 2131558578;
			
			// aapt resource value: 2131558571
			public const int DeviceName = 2131558571;
			
			// aapt resource value: 2131558469
			public const int FUNCTION = 2131558469;
			
			// aapt resource value: 2131558869
			public const int Login = 2131558869;
			
			// aapt resource value: 2131558470
			public const int META = 2131558470;
			
			// aapt resource value: 2131558436
			public const int MvvmCrossTagId = 2131558436;
			
			// aapt resource value: 2131558437
			public const int MvxBindingTagUnique = 2131558437;
			
			// aapt resource value: 2131558870
			public const int Password = 2131558870;
			
			// aapt resource value: 2131558871
			public const int RememberCredentialsCheck = 2131558871;
			
			// aapt resource value: 2131558876
			public const int RememberPasswordButton = 2131558876;
			
			// aapt resource value: 2131558471
			public const int SHIFT = 2131558471;
			
			// aapt resource value: 2131558472
			public const int SYM = 2131558472;
			
			// aapt resource value: 2131558872
			public const int SignInAutoCheck = 2131558872;
			
			// aapt resource value: 2131558875
			public const int SignInButton = 2131558875;
			
			// aapt resource value: 2131558873
			public const int SignOutCheck = 2131558873;
			
			// aapt resource value: 2131558877
			public const int SignUpUserButton = 2131558877;
			
			// aapt resource value: 2131558853
			public const int action0 = 2131558853;
			
			// aapt resource value: 2131558550
			public const int action_bar = 2131558550;
			
			// aapt resource value: 2131558401
			public const int action_bar_activity_content = 2131558401;
			
			// aapt resource value: 2131558549
			public const int action_bar_container = 2131558549;
			
			// aapt resource value: 2131558545
			public const int action_bar_root = 2131558545;
			
			// aapt resource value: 2131558402
			public const int action_bar_spinner = 2131558402;
			
			// aapt resource value: 2131558515
			public const int action_bar_subtitle = 2131558515;
			
			// aapt resource value: 2131558514
			public const int action_bar_title = 2131558514;
			
			// aapt resource value: 2131558850
			public const int action_container = 2131558850;
			
			// aapt resource value: 2131558551
			public const int action_context_bar = 2131558551;
			
			// aapt resource value: 2131558857
			public const int action_divider = 2131558857;
			
			// aapt resource value: 2131558851
			public const int action_image = 2131558851;
			
			// aapt resource value: 2131558403
			public const int action_menu_divider = 2131558403;
			
			// aapt resource value: 2131558404
			public const int action_menu_presenter = 2131558404;
			
			// aapt resource value: 2131558547
			public const int action_mode_bar = 2131558547;
			
			// aapt resource value: 2131558546
			public const int action_mode_bar_stub = 2131558546;
			
			// aapt resource value: 2131558516
			public const int action_mode_close_button = 2131558516;
			
			// aapt resource value: 2131558852
			public const int action_text = 2131558852;
			
			// aapt resource value: 2131558866
			public const int actions = 2131558866;
			
			// aapt resource value: 2131558517
			public const int activity_chooser_view_content = 2131558517;
			
			// aapt resource value: 2131558456
			public const int add = 2131558456;
			
			// aapt resource value: 2131558438
			public const int adjust_height = 2131558438;
			
			// aapt resource value: 2131558439
			public const int adjust_width = 2131558439;
			
			// aapt resource value: 2131558536
			public const int alertTitle = 2131558536;
			
			// aapt resource value: 2131558509
			public const int all = 2131558509;
			
			// aapt resource value: 2131558473
			public const int always = 2131558473;
			
			// aapt resource value: 2131558574
			public const int appbar = 2131558574;
			
			// aapt resource value: 2131558510
			public const int async = 2131558510;
			
			// aapt resource value: 2131558444
			public const int auto = 2131558444;
			
			// aapt resource value: 2131558464
			public const int beginning = 2131558464;
			
			// aapt resource value: 2131558511
			public const int blocking = 2131558511;
			
			// aapt resource value: 2131558478
			public const int bottom = 2131558478;
			
			// aapt resource value: 2131558523
			public const int buttonPanel = 2131558523;
			
			// aapt resource value: 2131558651
			public const int button_add_credit_card = 2131558651;
			
			// aapt resource value: 2131558695
			public const int button_add_shipping = 2131558695;
			
			// aapt resource value: 2131558627
			public const int button_cancel = 2131558627;
			
			// aapt resource value: 2131558688
			public const int button_change_password = 2131558688;
			
			// aapt resource value: 2131558776
			public const int button_contract_invoice_usage = 2131558776;
			
			// aapt resource value: 2131558648
			public const int button_contract_invoices = 2131558648;
			
			// aapt resource value: 2131558730
			public const int button_contract_usage = 2131558730;
			
			// aapt resource value: 2131558643
			public const int button_contract_usage_current = 2131558643;
			
			// aapt resource value: 2131558644
			public const int button_contract_usage_previous = 2131558644;
			
			// aapt resource value: 2131558647
			public const int button_contracts = 2131558647;
			
			// aapt resource value: 2131558752
			public const int button_delete_credit_card = 2131558752;
			
			// aapt resource value: 2131558844
			public const int button_delete_shipping = 2131558844;
			
			// aapt resource value: 2131558641
			public const int button_dialog_month_year_cancel = 2131558641;
			
			// aapt resource value: 2131558642
			public const int button_dialog_month_year_ok = 2131558642;
			
			// aapt resource value: 2131558751
			public const int button_edit_credit_card = 2131558751;
			
			// aapt resource value: 2131558843
			public const int button_edit_shipping = 2131558843;
			
			// aapt resource value: 2131558702
			public const int button_login_submit = 2131558702;
			
			// aapt resource value: 2131558677
			public const int button_logout = 2131558677;
			
			// aapt resource value: 2131558679
			public const int button_notification = 2131558679;
			
			// aapt resource value: 2131558693
			public const int button_notification_submit = 2131558693;
			
			// aapt resource value: 2131558658
			public const int button_order_accessories = 2131558658;
			
			// aapt resource value: 2131558659
			public const int button_order_additionals = 2131558659;
			
			// aapt resource value: 2131558656
			public const int button_order_devices_and_plans = 2131558656;
			
			// aapt resource value: 2131558653
			public const int button_order_info = 2131558653;
			
			// aapt resource value: 2131558657
			public const int button_order_kits = 2131558657;
			
			// aapt resource value: 2131558654
			public const int button_order_plans = 2131558654;
			
			// aapt resource value: 2131558655
			public const int button_order_products = 2131558655;
			
			// aapt resource value: 2131558678
			public const int button_personal_info = 2131558678;
			
			// aapt resource value: 2131558753
			public const int button_set_default_credit_card = 2131558753;
			
			// aapt resource value: 2131558842
			public const int button_set_default_shipping = 2131558842;
			
			// aapt resource value: 2131558626
			public const int button_update_create_credit_card = 2131558626;
			
			// aapt resource value: 2131558790
			public const int button_value_id = 2131558790;
			
			// aapt resource value: 2131558854
			public const int cancel_action = 2131558854;
			
			// aapt resource value: 2131558486
			public const int center = 2131558486;
			
			// aapt resource value: 2131558490
			public const int center_horizontal = 2131558490;
			
			// aapt resource value: 2131558491
			public const int center_vertical = 2131558491;
			
			// aapt resource value: 2131558581
			public const int checkBox = 2131558581;
			
			// aapt resource value: 2131558543
			public const int checkbox = 2131558543;
			
			// aapt resource value: 2131558862
			public const int chronometer = 2131558862;
			
			// aapt resource value: 2131558506
			public const int clip_horizontal = 2131558506;
			
			// aapt resource value: 2131558507
			public const int clip_vertical = 2131558507;
			
			// aapt resource value: 2131558474
			public const int collapseActionView = 2131558474;
			
			// aapt resource value: 2131558584
			public const int container = 2131558584;
			
			// aapt resource value: 2131558716
			public const int container_item_contract = 2131558716;
			
			// aapt resource value: 2131558754
			public const int container_item_dashboard = 2131558754;
			
			// aapt resource value: 2131558759
			public const int container_item_invoice = 2131558759;
			
			// aapt resource value: 2131558793
			public const int container_item_order_detail_additional = 2131558793;
			
			// aapt resource value: 2131558798
			public const int container_item_order_detail_product = 2131558798;
			
			// aapt resource value: 2131558810
			public const int container_item_order_detail_service_plan = 2131558810;
			
			// aapt resource value: 2131558825
			public const int container_item_prepaid = 2131558825;
			
			// aapt resource value: 2131558689
			public const int container_notification = 2131558689;
			
			// aapt resource value: 2131558661
			public const int container_order_info = 2131558661;
			
			// aapt resource value: 2131558680
			public const int container_personal_info = 2131558680;
			
			// aapt resource value: 2131558712
			public const int container_progress = 2131558712;
			
			// aapt resource value: 2131558840
			public const int container_shipping = 2131558840;
			
			// aapt resource value: 2131558539
			public const int content = 2131558539;
			
			// aapt resource value: 2131558526
			public const int contentPanel = 2131558526;
			
			// aapt resource value: 2131558568
			public const int content_frame = 2131558568;
			
			// aapt resource value: 2131558646
			public const int contract_usage_current_recycler_view = 2131558646;
			
			// aapt resource value: 2131558645
			public const int contract_usage_previous_recycler_view = 2131558645;
			
			// aapt resource value: 2131558731
			public const int contract_usage_row_container = 2131558731;
			
			// aapt resource value: 2131558650
			public const int contracts_recycler_view = 2131558650;
			
			// aapt resource value: 2131558585
			public const int coordinator = 2131558585;
			
			// aapt resource value: 2131558747
			public const int credit_card_container = 2131558747;
			
			// aapt resource value: 2131558652
			public const int credit_cards_recycler_view = 2131558652;
			
			// aapt resource value: 2131558533
			public const int custom = 2131558533;
			
			// aapt resource value: 2131558532
			public const int customPanel = 2131558532;
			
			// aapt resource value: 2131558704
			public const int customer_tabs_container = 2131558704;
			
			// aapt resource value: 2131558445
			public const int dark = 2131558445;
			
			// aapt resource value: 2131558697
			public const int dashboard_items_recycler_view = 2131558697;
			
			// aapt resource value: 2131558548
			public const int decor_content_parent = 2131558548;
			
			// aapt resource value: 2131558520
			public const int default_activity_button = 2131558520;
			
			// aapt resource value: 2131558587
			public const int design_bottom_sheet = 2131558587;
			
			// aapt resource value: 2131558592
			public const int design_menu_item_action_area = 2131558592;
			
			// aapt resource value: 2131558591
			public const int design_menu_item_action_area_stub = 2131558591;
			
			// aapt resource value: 2131558590
			public const int design_menu_item_text = 2131558590;
			
			// aapt resource value: 2131558589
			public const int design_navigation_view = 2131558589;
			
			// aapt resource value: 2131558450
			public const int disableHome = 2131558450;
			
			// aapt resource value: 2131558566
			public const int drawer_layout = 2131558566;
			
			// aapt resource value: 2131558552
			public const int edit_query = 2131558552;
			
			// aapt resource value: 2131558620
			public const int edit_text_address = 2131558620;
			
			// aapt resource value: 2131558623
			public const int edit_text_address2 = 2131558623;
			
			// aapt resource value: 2131558599
			public const int edit_text_card_number = 2131558599;
			
			// aapt resource value: 2131558617
			public const int edit_text_city = 2131558617;
			
			// aapt resource value: 2131558608
			public const int edit_text_company = 2131558608;
			
			// aapt resource value: 2131558602
			public const int edit_text_cvc = 2131558602;
			
			// aapt resource value: 2131558681
			public const int edit_text_email = 2131558681;
			
			// aapt resource value: 2131558605
			public const int edit_text_expiration_date = 2131558605;
			
			// aapt resource value: 2131558596
			public const int edit_text_holder_name = 2131558596;
			
			// aapt resource value: 2131558685
			public const int edit_text_new_password = 2131558685;
			
			// aapt resource value: 2131558687
			public const int edit_text_new_password_repeat = 2131558687;
			
			// aapt resource value: 2131558683
			public const int edit_text_old_password = 2131558683;
			
			// aapt resource value: 2131558715
			public const int edit_text_order_total_value = 2131558715;
			
			// aapt resource value: 2131558700
			public const int edit_text_password = 2131558700;
			
			// aapt resource value: 2131558635
			public const int edit_text_phone = 2131558635;
			
			// aapt resource value: 2131558633
			public const int edit_text_ship_company = 2131558633;
			
			// aapt resource value: 2131558629
			public const int edit_text_ship_first_name = 2131558629;
			
			// aapt resource value: 2131558631
			public const int edit_text_ship_last_name = 2131558631;
			
			// aapt resource value: 2131558699
			public const int edit_text_username = 2131558699;
			
			// aapt resource value: 2131558614
			public const int edit_text_zip = 2131558614;
			
			// aapt resource value: 2131558465
			public const int end = 2131558465;
			
			// aapt resource value: 2131558868
			public const int end_padder = 2131558868;
			
			// aapt resource value: 2131558480
			public const int enterAlways = 2131558480;
			
			// aapt resource value: 2131558481
			public const int enterAlwaysCollapsed = 2131558481;
			
			// aapt resource value: 2131558691
			public const int et_contract_percentage_step = 2131558691;
			
			// aapt resource value: 2131558692
			public const int et_prepaid_percentage_alarm = 2131558692;
			
			// aapt resource value: 2131558690
			public const int et_rent_percentage_alarm = 2131558690;
			
			// aapt resource value: 2131558482
			public const int exitUntilCollapsed = 2131558482;
			
			// aapt resource value: 2131558518
			public const int expand_activities_button = 2131558518;
			
			// aapt resource value: 2131558542
			public const int expanded_menu = 2131558542;
			
			// aapt resource value: 2131558503
			public const int fill = 2131558503;
			
			// aapt resource value: 2131558508
			public const int fill_horizontal = 2131558508;
			
			// aapt resource value: 2131558492
			public const int fill_vertical = 2131558492;
			
			// aapt resource value: 2131558504
			public const int filled = 2131558504;
			
			// aapt resource value: 2131558501
			public const int @fixed = 2131558501;
			
			// aapt resource value: 2131558512
			public const int forever = 2131558512;
			
			// aapt resource value: 2131558410
			public const int ghost_view = 2131558410;
			
			// aapt resource value: 2131558538
			public const int group_divider = 2131558538;
			
			// aapt resource value: 2131558405
			public const int home = 2131558405;
			
			// aapt resource value: 2131558451
			public const int homeAsUp = 2131558451;
			
			// aapt resource value: 2131558522
			public const int icon = 2131558522;
			
			// aapt resource value: 2131558867
			public const int icon_group = 2131558867;
			
			// aapt resource value: 2131558441
			public const int icon_only = 2131558441;
			
			// aapt resource value: 2131558475
			public const int ifRoom = 2131558475;
			
			// aapt resource value: 2131558519
			public const int image = 2131558519;
			
			// aapt resource value: 2131558707
			public const int image_button_contracts = 2131558707;
			
			// aapt resource value: 2131558709
			public const int image_button_credit_cards = 2131558709;
			
			// aapt resource value: 2131558705
			public const int image_button_dashboard = 2131558705;
			
			// aapt resource value: 2131558706
			public const int image_button_orders = 2131558706;
			
			// aapt resource value: 2131558711
			public const int image_button_personal_info = 2131558711;
			
			// aapt resource value: 2131558708
			public const int image_button_prepaids = 2131558708;
			
			// aapt resource value: 2131558710
			public const int image_button_shippings = 2131558710;
			
			// aapt resource value: 2131558756
			public const int image_icon = 2131558756;
			
			// aapt resource value: 2131558863
			public const int info = 2131558863;
			
			// aapt resource value: 2131558649
			public const int invoices_recycler_view = 2131558649;
			
			// aapt resource value: 2131558513
			public const int italic = 2131558513;
			
			// aapt resource value: 2131558777
			public const int item_contract_invoice_buttons_container = 2131558777;
			
			// aapt resource value: 2131558791
			public const int item_order_buttons_container = 2131558791;
			
			// aapt resource value: 2131558400
			public const int item_touch_helper_previous_elevation = 2131558400;
			
			// aapt resource value: 2131558736
			public const int label_call_type = 2131558736;
			
			// aapt resource value: 2131558741
			public const int label_called_number = 2131558741;
			
			// aapt resource value: 2131558745
			public const int label_contract_usage_total = 2131558745;
			
			// aapt resource value: 2131558760
			public const int label_created = 2131558760;
			
			// aapt resource value: 2131558836
			public const int label_data_percentage = 2131558836;
			
			// aapt resource value: 2131558734
			public const int label_date = 2131558734;
			
			// aapt resource value: 2131558718
			public const int label_device = 2131558718;
			
			// aapt resource value: 2131558762
			public const int label_for_month = 2131558762;
			
			// aapt resource value: 2131558834
			public const int label_incl_data = 2131558834;
			
			// aapt resource value: 2131558828
			public const int label_incl_mins = 2131558828;
			
			// aapt resource value: 2131558720
			public const int label_included = 2131558720;
			
			// aapt resource value: 2131558830
			public const int label_mins_percentage = 2131558830;
			
			// aapt resource value: 2131558722
			public const int label_monthly = 2131558722;
			
			// aapt resource value: 2131558764
			public const int label_mrc = 2131558764;
			
			// aapt resource value: 2131558724
			public const int label_optional = 2131558724;
			
			// aapt resource value: 2131558794
			public const int label_order_detail_additional_name = 2131558794;
			
			// aapt resource value: 2131558796
			public const int label_order_detail_additional_price = 2131558796;
			
			// aapt resource value: 2131558804
			public const int label_order_detail_product_includes = 2131558804;
			
			// aapt resource value: 2131558799
			public const int label_order_detail_product_name = 2131558799;
			
			// aapt resource value: 2131558801
			public const int label_order_detail_product_price = 2131558801;
			
			// aapt resource value: 2131558806
			public const int label_order_detail_product_qty = 2131558806;
			
			// aapt resource value: 2131558808
			public const int label_order_detail_product_total = 2131558808;
			
			// aapt resource value: 2131558811
			public const int label_order_detail_service_plan_device = 2131558811;
			
			// aapt resource value: 2131558821
			public const int label_order_detail_service_plan_included = 2131558821;
			
			// aapt resource value: 2131558813
			public const int label_order_detail_service_plan_name = 2131558813;
			
			// aapt resource value: 2131558816
			public const int label_order_detail_service_plan_price = 2131558816;
			
			// aapt resource value: 2131558819
			public const int label_order_detail_service_plan_recurring_fee = 2131558819;
			
			// aapt resource value: 2131558823
			public const int label_order_detail_service_plan_total = 2131558823;
			
			// aapt resource value: 2131558782
			public const int label_order_type = 2131558782;
			
			// aapt resource value: 2131558766
			public const int label_overage = 2131558766;
			
			// aapt resource value: 2131558774
			public const int label_paid = 2131558774;
			
			// aapt resource value: 2131558768
			public const int label_past_due = 2131558768;
			
			// aapt resource value: 2131558743
			public const int label_price = 2131558743;
			
			// aapt resource value: 2131558772
			public const int label_rollover = 2131558772;
			
			// aapt resource value: 2131558786
			public const int label_shipping_address = 2131558786;
			
			// aapt resource value: 2131558784
			public const int label_shipping_method = 2131558784;
			
			// aapt resource value: 2131558726
			public const int label_surcharge = 2131558726;
			
			// aapt resource value: 2131558770
			public const int label_termination_fee = 2131558770;
			
			// aapt resource value: 2131558728
			public const int label_total = 2131558728;
			
			// aapt resource value: 2131558738
			public const int label_used = 2131558738;
			
			// aapt resource value: 2131558835
			public const int label_used_data = 2131558835;
			
			// aapt resource value: 2131558829
			public const int label_used_mins = 2131558829;
			
			// aapt resource value: 2131558788
			public const int label_zip = 2131558788;
			
			// aapt resource value: 2131558487
			public const int labeled = 2131558487;
			
			// aapt resource value: 2131558583
			public const int largeLabel = 2131558583;
			
			// aapt resource value: 2131558493
			public const int left = 2131558493;
			
			// aapt resource value: 2131558446
			public const int light = 2131558446;
			
			// aapt resource value: 2131558428
			public const int line1 = 2131558428;
			
			// aapt resource value: 2131558429
			public const int line3 = 2131558429;
			
			// aapt resource value: 2131558576
			public const int linearLayout1 = 2131558576;
			
			// aapt resource value: 2131558447
			public const int listMode = 2131558447;
			
			// aapt resource value: 2131558521
			public const int list_item = 2131558521;
			
			// aapt resource value: 2131558573
			public const int main_content = 2131558573;
			
			// aapt resource value: 2131558567
			public const int main_frame = 2131558567;
			
			// aapt resource value: 2131558881
			public const int masked = 2131558881;
			
			// aapt resource value: 2131558856
			public const int media_actions = 2131558856;
			
			// aapt resource value: 2131558565
			public const int message = 2131558565;
			
			// aapt resource value: 2131558579
			public const int messageTextView = 2131558579;
			
			// aapt resource value: 2131558580
			public const int messageTextViewWithLink = 2131558580;
			
			// aapt resource value: 2131558466
			public const int middle = 2131558466;
			
			// aapt resource value: 2131558498
			public const int mini = 2131558498;
			
			// aapt resource value: 2131558420
			public const int mtrl_child_content_container = 2131558420;
			
			// aapt resource value: 2131558421
			public const int mtrl_internal_children_alpha_tag = 2131558421;
			
			// aapt resource value: 2131558457
			public const int multiply = 2131558457;
			
			// aapt resource value: 2131558885
			public const int nav_contracts = 2131558885;
			
			// aapt resource value: 2131558887
			public const int nav_credit_cards = 2131558887;
			
			// aapt resource value: 2131558882
			public const int nav_items = 2131558882;
			
			// aapt resource value: 2131558889
			public const int nav_logout = 2131558889;
			
			// aapt resource value: 2131558884
			public const int nav_orders = 2131558884;
			
			// aapt resource value: 2131558886
			public const int nav_prepaids = 2131558886;
			
			// aapt resource value: 2131558883
			public const int nav_profile = 2131558883;
			
			// aapt resource value: 2131558888
			public const int nav_shipping = 2131558888;
			
			// aapt resource value: 2131558570
			public const int navigation_frame = 2131558570;
			
			// aapt resource value: 2131558588
			public const int navigation_header_container = 2131558588;
			
			// aapt resource value: 2131558845
			public const int navigation_view = 2131558845;
			
			// aapt resource value: 2131558476
			public const int never = 2131558476;
			
			// aapt resource value: 2131558440
			public const int none = 2131558440;
			
			// aapt resource value: 2131558448
			public const int normal = 2131558448;
			
			// aapt resource value: 2131558865
			public const int notification_background = 2131558865;
			
			// aapt resource value: 2131558859
			public const int notification_main_column = 2131558859;
			
			// aapt resource value: 2131558858
			public const int notification_main_column_container = 2131558858;
			
			// aapt resource value: 2131558849
			public const int notification_message = 2131558849;
			
			// aapt resource value: 2131558848
			public const int notification_title = 2131558848;
			
			// aapt resource value: 2131558639
			public const int number_picker_month = 2131558639;
			
			// aapt resource value: 2131558640
			public const int number_picker_year = 2131558640;
			
			// aapt resource value: 2131558780
			public const int order_container = 2131558780;
			
			// aapt resource value: 2131558669
			public const int order_detail_accessories_recycler_view = 2131558669;
			
			// aapt resource value: 2131558673
			public const int order_detail_additionals_recycler_view = 2131558673;
			
			// aapt resource value: 2131558671
			public const int order_detail_kit_recycler_view = 2131558671;
			
			// aapt resource value: 2131558663
			public const int order_detail_products_recycler_view = 2131558663;
			
			// aapt resource value: 2131558667
			public const int order_detail_rental_devices_and_plans_recycler_view = 2131558667;
			
			// aapt resource value: 2131558665
			public const int order_detail_service_plans_recycler_view = 2131558665;
			
			// aapt resource value: 2131558668
			public const int order_detail_title_accessories = 2131558668;
			
			// aapt resource value: 2131558672
			public const int order_detail_title_additional = 2131558672;
			
			// aapt resource value: 2131558670
			public const int order_detail_title_kit = 2131558670;
			
			// aapt resource value: 2131558662
			public const int order_detail_title_products = 2131558662;
			
			// aapt resource value: 2131558666
			public const int order_detail_title_rental_device_and_bundles = 2131558666;
			
			// aapt resource value: 2131558664
			public const int order_detail_title_service_plans = 2131558664;
			
			// aapt resource value: 2131558674
			public const int order_detail_title_total = 2131558674;
			
			// aapt resource value: 2131558676
			public const int orders_recycler_view = 2131558676;
			
			// aapt resource value: 2131558505
			public const int outline = 2131558505;
			
			// aapt resource value: 2131558496
			public const int parallax = 2131558496;
			
			// aapt resource value: 2131558525
			public const int parentPanel = 2131558525;
			
			// aapt resource value: 2131558411
			public const int parent_matrix = 2131558411;
			
			// aapt resource value: 2131558874
			public const int periodSpinner = 2131558874;
			
			// aapt resource value: 2131558497
			public const int pin = 2131558497;
			
			// aapt resource value: 2131558879
			public const int plot_view = 2131558879;
			
			// aapt resource value: 2131558694
			public const int prepaid_recycler_view = 2131558694;
			
			// aapt resource value: 2131558846
			public const int profile_image = 2131558846;
			
			// aapt resource value: 2131558713
			public const int progressBar = 2131558713;
			
			// aapt resource value: 2131558569
			public const int progress_bar = 2131558569;
			
			// aapt resource value: 2131558406
			public const int progress_circular = 2131558406;
			
			// aapt resource value: 2131558407
			public const int progress_horizontal = 2131558407;
			
			// aapt resource value: 2131558544
			public const int radio = 2131558544;
			
			// aapt resource value: 2131558577
			public const int refresher = 2131558577;
			
			// aapt resource value: 2131558494
			public const int right = 2131558494;
			
			// aapt resource value: 2131558864
			public const int right_icon = 2131558864;
			
			// aapt resource value: 2131558860
			public const int right_side = 2131558860;
			
			// aapt resource value: 2131558594
			public const int row1 = 2131558594;
			
			// aapt resource value: 2131558621
			public const int row10 = 2131558621;
			
			// aapt resource value: 2131558597
			public const int row2 = 2131558597;
			
			// aapt resource value: 2131558600
			public const int row3 = 2131558600;
			
			// aapt resource value: 2131558603
			public const int row4 = 2131558603;
			
			// aapt resource value: 2131558606
			public const int row5 = 2131558606;
			
			// aapt resource value: 2131558609
			public const int row6 = 2131558609;
			
			// aapt resource value: 2131558612
			public const int row7 = 2131558612;
			
			// aapt resource value: 2131558615
			public const int row8 = 2131558615;
			
			// aapt resource value: 2131558618
			public const int row9 = 2131558618;
			
			// aapt resource value: 2131558740
			public const int row_contract_usage_called_number = 2131558740;
			
			// aapt resource value: 2131558755
			public const int row_dashboard = 2131558755;
			
			// aapt resource value: 2131558624
			public const int row_default = 2131558624;
			
			// aapt resource value: 2131558803
			public const int row_order_detail_product_includes = 2131558803;
			
			// aapt resource value: 2131558815
			public const int row_price = 2131558815;
			
			// aapt resource value: 2131558818
			public const int row_recurring_fee = 2131558818;
			
			// aapt resource value: 2131558412
			public const int save_image_matrix = 2131558412;
			
			// aapt resource value: 2131558413
			public const int save_non_transition_alpha = 2131558413;
			
			// aapt resource value: 2131558414
			public const int save_scale_type = 2131558414;
			
			// aapt resource value: 2131558458
			public const int screen = 2131558458;
			
			// aapt resource value: 2131558878
			public const int screen_background = 2131558878;
			
			// aapt resource value: 2131558483
			public const int scroll = 2131558483;
			
			// aapt resource value: 2131558531
			public const int scrollIndicatorDown = 2131558531;
			
			// aapt resource value: 2131558527
			public const int scrollIndicatorUp = 2131558527;
			
			// aapt resource value: 2131558528
			public const int scrollView = 2131558528;
			
			// aapt resource value: 2131558660
			public const int scroll_order = 2131558660;
			
			// aapt resource value: 2131558502
			public const int scrollable = 2131558502;
			
			// aapt resource value: 2131558554
			public const int search_badge = 2131558554;
			
			// aapt resource value: 2131558553
			public const int search_bar = 2131558553;
			
			// aapt resource value: 2131558555
			public const int search_button = 2131558555;
			
			// aapt resource value: 2131558560
			public const int search_close_btn = 2131558560;
			
			// aapt resource value: 2131558556
			public const int search_edit_frame = 2131558556;
			
			// aapt resource value: 2131558562
			public const int search_go_btn = 2131558562;
			
			// aapt resource value: 2131558557
			public const int search_mag_icon = 2131558557;
			
			// aapt resource value: 2131558558
			public const int search_plate = 2131558558;
			
			// aapt resource value: 2131558559
			public const int search_src_text = 2131558559;
			
			// aapt resource value: 2131558563
			public const int search_voice_btn = 2131558563;
			
			// aapt resource value: 2131558564
			public const int select_dialog_listview = 2131558564;
			
			// aapt resource value: 2131558488
			public const int selected = 2131558488;
			
			// aapt resource value: 2131558696
			public const int shipping_recycler_view = 2131558696;
			
			// aapt resource value: 2131558540
			public const int shortcut = 2131558540;
			
			// aapt resource value: 2131558452
			public const int showCustom = 2131558452;
			
			// aapt resource value: 2131558453
			public const int showHome = 2131558453;
			
			// aapt resource value: 2131558454
			public const int showTitle = 2131558454;
			
			// aapt resource value: 2131558582
			public const int smallLabel = 2131558582;
			
			// aapt resource value: 2131558422
			public const int snackbar_action = 2131558422;
			
			// aapt resource value: 2131558423
			public const int snackbar_text = 2131558423;
			
			// aapt resource value: 2131558484
			public const int snap = 2131558484;
			
			// aapt resource value: 2131558485
			public const int snapMargins = 2131558485;
			
			// aapt resource value: 2131558524
			public const int spacer = 2131558524;
			
			// aapt resource value: 2131558637
			public const int spinner_address_type = 2131558637;
			
			// aapt resource value: 2131558611
			public const int spinner_country = 2131558611;
			
			// aapt resource value: 2131558638
			public const int spinner_ship_country = 2131558638;
			
			// aapt resource value: 2131558408
			public const int split_action_bar = 2131558408;
			
			// aapt resource value: 2131558459
			public const int src_atop = 2131558459;
			
			// aapt resource value: 2131558460
			public const int src_in = 2131558460;
			
			// aapt resource value: 2131558461
			public const int src_over = 2131558461;
			
			// aapt resource value: 2131558442
			public const int standard = 2131558442;
			
			// aapt resource value: 2131558495
			public const int start = 2131558495;
			
			// aapt resource value: 2131558855
			public const int status_bar_latest_event_content = 2131558855;
			
			// aapt resource value: 2131558500
			public const int stretch = 2131558500;
			
			// aapt resource value: 2131558541
			public const int submenuarrow = 2131558541;
			
			// aapt resource value: 2131558561
			public const int submit_area = 2131558561;
			
			// aapt resource value: 2131558625
			public const int switch_default = 2131558625;
			
			// aapt resource value: 2131558701
			public const int switch_remember_me = 2131558701;
			
			// aapt resource value: 2131558449
			public const int tabMode = 2131558449;
			
			// aapt resource value: 2131558675
			public const int table_layout_totals = 2131558675;
			
			// aapt resource value: 2131558430
			public const int tag_transition_group = 2131558430;
			
			// aapt resource value: 2131558431
			public const int tag_unhandled_key_event_manager = 2131558431;
			
			// aapt resource value: 2131558432
			public const int tag_unhandled_key_listeners = 2131558432;
			
			// aapt resource value: 2131558433
			public const int text = 2131558433;
			
			// aapt resource value: 2131558434
			public const int text2 = 2131558434;
			
			// aapt resource value: 2131558530
			public const int textSpacerNoButtons = 2131558530;
			
			// aapt resource value: 2131558529
			public const int textSpacerNoTitle = 2131558529;
			
			// aapt resource value: 2131558499
			public const int textStart = 2131558499;
			
			// aapt resource value: 2131558703
			public const int textView = 2131558703;
			
			// aapt resource value: 2131558593
			public const int text_input_password_toggle = 2131558593;
			
			// aapt resource value: 2131558619
			public const int text_view_address = 2131558619;
			
			// aapt resource value: 2131558622
			public const int text_view_address2 = 2131558622;
			
			// aapt resource value: 2131558636
			public const int text_view_address_type = 2131558636;
			
			// aapt resource value: 2131558598
			public const int text_view_card_number = 2131558598;
			
			// aapt resource value: 2131558616
			public const int text_view_city = 2131558616;
			
			// aapt resource value: 2131558607
			public const int text_view_company = 2131558607;
			
			// aapt resource value: 2131558610
			public const int text_view_country = 2131558610;
			
			// aapt resource value: 2131558601
			public const int text_view_cvc = 2131558601;
			
			// aapt resource value: 2131558604
			public const int text_view_expiration_date = 2131558604;
			
			// aapt resource value: 2131558750
			public const int text_view_expires = 2131558750;
			
			// aapt resource value: 2131558595
			public const int text_view_holder_name = 2131558595;
			
			// aapt resource value: 2131558684
			public const int text_view_new_password = 2131558684;
			
			// aapt resource value: 2131558686
			public const int text_view_new_password_repeat = 2131558686;
			
			// aapt resource value: 2131558779
			public const int text_view_no_data = 2131558779;
			
			// aapt resource value: 2131558749
			public const int text_view_number = 2131558749;
			
			// aapt resource value: 2131558682
			public const int text_view_old_password = 2131558682;
			
			// aapt resource value: 2131558714
			public const int text_view_order_total_label = 2131558714;
			
			// aapt resource value: 2131558634
			public const int text_view_phone = 2131558634;
			
			// aapt resource value: 2131558632
			public const int text_view_ship_company = 2131558632;
			
			// aapt resource value: 2131558628
			public const int text_view_ship_first_name = 2131558628;
			
			// aapt resource value: 2131558630
			public const int text_view_ship_last_name = 2131558630;
			
			// aapt resource value: 2131558748
			public const int text_view_type = 2131558748;
			
			// aapt resource value: 2131558613
			public const int text_view_zip = 2131558613;
			
			// aapt resource value: 2131558424
			public const int textinput_counter = 2131558424;
			
			// aapt resource value: 2131558425
			public const int textinput_error = 2131558425;
			
			// aapt resource value: 2131558426
			public const int textinput_helper_text = 2131558426;
			
			// aapt resource value: 2131558861
			public const int time = 2131558861;
			
			// aapt resource value: 2131558435
			public const int title = 2131558435;
			
			// aapt resource value: 2131558537
			public const int titleDividerNoCustom = 2131558537;
			
			// aapt resource value: 2131558535
			public const int title_template = 2131558535;
			
			// aapt resource value: 2131558575
			public const int toolbar = 2131558575;
			
			// aapt resource value: 2131558479
			public const int top = 2131558479;
			
			// aapt resource value: 2131558534
			public const int topPanel = 2131558534;
			
			// aapt resource value: 2131558586
			public const int touch_outside = 2131558586;
			
			// aapt resource value: 2131558415
			public const int transition_current_scene = 2131558415;
			
			// aapt resource value: 2131558416
			public const int transition_layout_save = 2131558416;
			
			// aapt resource value: 2131558417
			public const int transition_position = 2131558417;
			
			// aapt resource value: 2131558418
			public const int transition_scene_layoutid_cache = 2131558418;
			
			// aapt resource value: 2131558419
			public const int transition_transform = 2131558419;
			
			// aapt resource value: 2131558757
			public const int tv_name = 2131558757;
			
			// aapt resource value: 2131558758
			public const int tv_starting = 2131558758;
			
			// aapt resource value: 2131558698
			public const int tv_title_login = 2131558698;
			
			// aapt resource value: 2131558778
			public const int txt_name = 2131558778;
			
			// aapt resource value: 2131558462
			public const int uniform = 2131558462;
			
			// aapt resource value: 2131558489
			public const int unlabeled = 2131558489;
			
			// aapt resource value: 2131558409
			public const int up = 2131558409;
			
			// aapt resource value: 2131558455
			public const int useLogo = 2131558455;
			
			// aapt resource value: 2131558847
			public const int username = 2131558847;
			
			// aapt resource value: 2131558841
			public const int value_address = 2131558841;
			
			// aapt resource value: 2131558737
			public const int value_call_type = 2131558737;
			
			// aapt resource value: 2131558742
			public const int value_called_number = 2131558742;
			
			// aapt resource value: 2131558732
			public const int value_contract_usage_row_title = 2131558732;
			
			// aapt resource value: 2131558733
			public const int value_contract_usage_sub_total = 2131558733;
			
			// aapt resource value: 2131558746
			public const int value_contract_usage_total = 2131558746;
			
			// aapt resource value: 2131558761
			public const int value_created = 2131558761;
			
			// aapt resource value: 2131558839
			public const int value_data_percentage = 2131558839;
			
			// aapt resource value: 2131558735
			public const int value_date = 2131558735;
			
			// aapt resource value: 2131558719
			public const int value_device = 2131558719;
			
			// aapt resource value: 2131558763
			public const int value_for_month = 2131558763;
			
			// aapt resource value: 2131558781
			public const int value_id = 2131558781;
			
			// aapt resource value: 2131558837
			public const int value_incl_data = 2131558837;
			
			// aapt resource value: 2131558831
			public const int value_incl_mins = 2131558831;
			
			// aapt resource value: 2131558721
			public const int value_included = 2131558721;
			
			// aapt resource value: 2131558833
			public const int value_mins_percentage = 2131558833;
			
			// aapt resource value: 2131558723
			public const int value_monthly = 2131558723;
			
			// aapt resource value: 2131558765
			public const int value_mrc = 2131558765;
			
			// aapt resource value: 2131558717
			public const int value_name = 2131558717;
			
			// aapt resource value: 2131558725
			public const int value_optional = 2131558725;
			
			// aapt resource value: 2131558795
			public const int value_order_detail_additional_name = 2131558795;
			
			// aapt resource value: 2131558797
			public const int value_order_detail_additional_price = 2131558797;
			
			// aapt resource value: 2131558805
			public const int value_order_detail_product_includes = 2131558805;
			
			// aapt resource value: 2131558800
			public const int value_order_detail_product_name = 2131558800;
			
			// aapt resource value: 2131558802
			public const int value_order_detail_product_price = 2131558802;
			
			// aapt resource value: 2131558807
			public const int value_order_detail_product_qty = 2131558807;
			
			// aapt resource value: 2131558809
			public const int value_order_detail_product_total = 2131558809;
			
			// aapt resource value: 2131558812
			public const int value_order_detail_service_plan_device = 2131558812;
			
			// aapt resource value: 2131558822
			public const int value_order_detail_service_plan_included = 2131558822;
			
			// aapt resource value: 2131558814
			public const int value_order_detail_service_plan_name = 2131558814;
			
			// aapt resource value: 2131558817
			public const int value_order_detail_service_plan_price = 2131558817;
			
			// aapt resource value: 2131558820
			public const int value_order_detail_service_plan_recurring_fee = 2131558820;
			
			// aapt resource value: 2131558824
			public const int value_order_detail_service_plan_total = 2131558824;
			
			// aapt resource value: 2131558783
			public const int value_order_type = 2131558783;
			
			// aapt resource value: 2131558767
			public const int value_overage = 2131558767;
			
			// aapt resource value: 2131558775
			public const int value_paid = 2131558775;
			
			// aapt resource value: 2131558769
			public const int value_past_due = 2131558769;
			
			// aapt resource value: 2131558744
			public const int value_price = 2131558744;
			
			// aapt resource value: 2131558773
			public const int value_rollover = 2131558773;
			
			// aapt resource value: 2131558827
			public const int value_service_end = 2131558827;
			
			// aapt resource value: 2131558787
			public const int value_shipping_address = 2131558787;
			
			// aapt resource value: 2131558785
			public const int value_shipping_method = 2131558785;
			
			// aapt resource value: 2131558826
			public const int value_sp_number = 2131558826;
			
			// aapt resource value: 2131558792
			public const int value_status = 2131558792;
			
			// aapt resource value: 2131558727
			public const int value_surcharge = 2131558727;
			
			// aapt resource value: 2131558771
			public const int value_termination_fee = 2131558771;
			
			// aapt resource value: 2131558729
			public const int value_total = 2131558729;
			
			// aapt resource value: 2131558739
			public const int value_used = 2131558739;
			
			// aapt resource value: 2131558838
			public const int value_used_data = 2131558838;
			
			// aapt resource value: 2131558832
			public const int value_used_mins = 2131558832;
			
			// aapt resource value: 2131558789
			public const int value_zip = 2131558789;
			
			// aapt resource value: 2131558427
			public const int view_offset_helper = 2131558427;
			
			// aapt resource value: 2131558880
			public const int visible = 2131558880;
			
			// aapt resource value: 2131558443
			public const int wide = 2131558443;
			
			// aapt resource value: 2131558477
			public const int withText = 2131558477;
			
			// aapt resource value: 2131558463
			public const int wrap_content = 2131558463;
			
			// aapt resource value: 2131558890
			public const int ButtonId = 2131558890;
			
			// aapt resource value: 2131558891
			public const int ButtonIdValue = 2131558891;
			
			// aapt resource value: 2131558892
			public const int ButtonOpenPdf = 2131558892;
			
			// aapt resource value: 2131558893
			public const int ButtonsContainer = 2131558893;
			
			// aapt resource value: 2131558894
			public const int CreateTitle = 2131558894;
			
			// aapt resource value: 2131558895
			public const int IdTitle = 2131558895;
			
			// aapt resource value: 2131558896
			public const int InvoicesIndex = 2131558896;
			
			// aapt resource value: 2131558897
			public const int OrderTypeTitle = 2131558897;
			
			// aapt resource value: 2131558898
			public const int ShippingAddressTitle = 2131558898;
			
			// aapt resource value: 2131558899
			public const int ShippingTitle = 2131558899;
			
			// aapt resource value: 2131558900
			public const int Tag = 2131558900;
			
			// aapt resource value: 2131558901
			public const int TaggedPdf = 2131558901;
			
			// aapt resource value: 2131558902
			public const int TvName = 2131558902;
			
			// aapt resource value: 2131558903
			public const int TvStarting = 2131558903;
			
			// aapt resource value: 2131558904
			public const int UsageIndex = 2131558904;
			
			// aapt resource value: 2131558905
			public const int ValueCreated = 2131558905;
			
			// aapt resource value: 2131558906
			public const int ValueId = 2131558906;
			
			// aapt resource value: 2131558907
			public const int ValueOrder = 2131558907;
			
			// aapt resource value: 2131558908
			public const int ValueOrderType = 2131558908;
			
			// aapt resource value: 2131558909
			public const int ValueShipping = 2131558909;
			
			// aapt resource value: 2131558910
			public const int ValueShippingAddress = 2131558910;
			
			// aapt resource value: 2131558911
			public const int ValueStatus = 2131558911;
			
			// aapt resource value: 2131558912
			public const int ValueZip = 2131558912;
			
			// aapt resource value: 2131558913
			public const int ZipTitle = 2131558913;
			
			// aapt resource value: 2131558914
			public const int action_settings = 2131558914;
			
			// aapt resource value: 2131558915
			public const int botonBundles = 2131558915;
			
			// aapt resource value: 2131558916
			public const int botonCustomers = 2131558916;
			
			// aapt resource value: 2131558917
			public const int botonKits = 2131558917;
			
			// aapt resource value: 2131558918
			public const int botonMenu = 2131558918;
			
			// aapt resource value: 2131558919
			public const int botonOrders = 2131558919;
			
			// aapt resource value: 2131558920
			public const int botonPackages = 2131558920;
			
			// aapt resource value: 2131558921
			public const int botonProducts = 2131558921;
			
			// aapt resource value: 2131558922
			public const int bottom_navigation = 2131558922;
			
			// aapt resource value: 2131558923
			public const int buttonAccessories = 2131558923;
			
			// aapt resource value: 2131558924
			public const int buttonAdditionals = 2131558924;
			
			// aapt resource value: 2131558925
			public const int buttonContracts = 2131558925;
			
			// aapt resource value: 2131558926
			public const int buttonCurrent = 2131558926;
			
			// aapt resource value: 2131558927
			public const int buttonDevicesAndPlans = 2131558927;
			
			// aapt resource value: 2131558928
			public const int buttonInfo = 2131558928;
			
			// aapt resource value: 2131558929
			public const int buttonInvoices = 2131558929;
			
			// aapt resource value: 2131558930
			public const int buttonKits = 2131558930;
			
			// aapt resource value: 2131558931
			public const int buttonPlans = 2131558931;
			
			// aapt resource value: 2131558932
			public const int buttonPrevious = 2131558932;
			
			// aapt resource value: 2131558933
			public const int buttonProducts = 2131558933;
			
			// aapt resource value: 2131558934
			public const int button_country = 2131558934;
			
			// aapt resource value: 2131558935
			public const int button_delete = 2131558935;
			
			// aapt resource value: 2131558936
			public const int button_edit = 2131558936;
			
			// aapt resource value: 2131558937
			public const int button_manage_account = 2131558937;
			
			// aapt resource value: 2131558938
			public const int button_password_submit = 2131558938;
			
			// aapt resource value: 2131558939
			public const int button_set_default = 2131558939;
			
			// aapt resource value: 2131558940
			public const int button_ship_country = 2131558940;
			
			// aapt resource value: 2131558941
			public const int button_update_create_shipping = 2131558941;
			
			// aapt resource value: 2131558942
			public const int buttonsContainer = 2131558942;
			
			// aapt resource value: 2131558943
			public const int check_contract = 2131558943;
			
			// aapt resource value: 2131558944
			public const int check_contract_sms = 2131558944;
			
			// aapt resource value: 2131558945
			public const int check_prepaid = 2131558945;
			
			// aapt resource value: 2131558946
			public const int check_prepaid_sms = 2131558946;
			
			// aapt resource value: 2131558947
			public const int check_rent = 2131558947;
			
			// aapt resource value: 2131558948
			public const int check_rent_sms = 2131558948;
			
			// aapt resource value: 2131558949
			public const int container_change_password = 2131558949;
			
			// aapt resource value: 2131558950
			public const int container_customer_notification = 2131558950;
			
			// aapt resource value: 2131558951
			public const int country_recycler_view = 2131558951;
			
			// aapt resource value: 2131558952
			public const int drawerLayout = 2131558952;
			
			// aapt resource value: 2131558953
			public const int edit_text_address_type = 2131558953;
			
			// aapt resource value: 2131558954
			public const int edit_text_country_filter = 2131558954;
			
			// aapt resource value: 2131558955
			public const int et_contract_percentage_alarm = 2131558955;
			
			// aapt resource value: 2131558956
			public const int et_contract_sum_alarm = 2131558956;
			
			// aapt resource value: 2131558957
			public const int et_contract_sum_step = 2131558957;
			
			// aapt resource value: 2131558958
			public const int et_prepaid_percentage_step = 2131558958;
			
			// aapt resource value: 2131558959
			public const int et_rent_percentage_step = 2131558959;
			
			// aapt resource value: 2131558960
			public const int et_rent_sum_alarm = 2131558960;
			
			// aapt resource value: 2131558961
			public const int et_rent_sum_step = 2131558961;
			
			// aapt resource value: 2131558962
			public const int imageIcon = 2131558962;
			
			// aapt resource value: 2131558963
			public const int incl_data_label = 2131558963;
			
			// aapt resource value: 2131558964
			public const int incl_data_value = 2131558964;
			
			// aapt resource value: 2131558965
			public const int incl_mins_label = 2131558965;
			
			// aapt resource value: 2131558966
			public const int incl_mins_value = 2131558966;
			
			// aapt resource value: 2131558967
			public const int item_tag = 2131558967;
			
			// aapt resource value: 2131558968
			public const int label_contract_usage_call_type = 2131558968;
			
			// aapt resource value: 2131558969
			public const int label_contract_usage_called_number = 2131558969;
			
			// aapt resource value: 2131558970
			public const int label_contract_usage_date = 2131558970;
			
			// aapt resource value: 2131558971
			public const int label_contract_usage_price = 2131558971;
			
			// aapt resource value: 2131558972
			public const int label_contract_usage_used = 2131558972;
			
			// aapt resource value: 2131558973
			public const int layout_accessories = 2131558973;
			
			// aapt resource value: 2131558974
			public const int layout_additionals = 2131558974;
			
			// aapt resource value: 2131558975
			public const int layout_info = 2131558975;
			
			// aapt resource value: 2131558976
			public const int layout_kits = 2131558976;
			
			// aapt resource value: 2131558977
			public const int layout_rental_plans_and_devices = 2131558977;
			
			// aapt resource value: 2131558978
			public const int layout_sale_products = 2131558978;
			
			// aapt resource value: 2131558979
			public const int layout_services_plans = 2131558979;
			
			// aapt resource value: 2131558980
			public const int menu_frame = 2131558980;
			
			// aapt resource value: 2131558981
			public const int nav_camera = 2131558981;
			
			// aapt resource value: 2131558982
			public const int nav_personal_info = 2131558982;
			
			// aapt resource value: 2131558983
			public const int navigationView = 2131558983;
			
			// aapt resource value: 2131558984
			public const int orderDetailLbDevice = 2131558984;
			
			// aapt resource value: 2131558985
			public const int orderDetailLbIncluded = 2131558985;
			
			// aapt resource value: 2131558986
			public const int orderDetailLbIncludes = 2131558986;
			
			// aapt resource value: 2131558987
			public const int orderDetailLbName = 2131558987;
			
			// aapt resource value: 2131558988
			public const int orderDetailLbPlanName = 2131558988;
			
			// aapt resource value: 2131558989
			public const int orderDetailLbPrice = 2131558989;
			
			// aapt resource value: 2131558990
			public const int orderDetailLbQty = 2131558990;
			
			// aapt resource value: 2131558991
			public const int orderDetailLbRecurringFee = 2131558991;
			
			// aapt resource value: 2131558992
			public const int orderDetailLbTotal = 2131558992;
			
			// aapt resource value: 2131558993
			public const int orderDetailValDevice = 2131558993;
			
			// aapt resource value: 2131558994
			public const int orderDetailValIncluded = 2131558994;
			
			// aapt resource value: 2131558995
			public const int orderDetailValIncludes = 2131558995;
			
			// aapt resource value: 2131558996
			public const int orderDetailValName = 2131558996;
			
			// aapt resource value: 2131558997
			public const int orderDetailValPlanName = 2131558997;
			
			// aapt resource value: 2131558998
			public const int orderDetailValPrice = 2131558998;
			
			// aapt resource value: 2131558999
			public const int orderDetailValQty = 2131558999;
			
			// aapt resource value: 2131559000
			public const int orderDetailValRecurringFee = 2131559000;
			
			// aapt resource value: 2131559001
			public const int orderDetailValTotal = 2131559001;
			
			// aapt resource value: 2131559002
			public const int percentage_data_label = 2131559002;
			
			// aapt resource value: 2131559003
			public const int percentage_data_value = 2131559003;
			
			// aapt resource value: 2131559004
			public const int percentage_mins_label = 2131559004;
			
			// aapt resource value: 2131559005
			public const int percentage_mins_value = 2131559005;
			
			// aapt resource value: 2131559006
			public const int recyclerView = 2131559006;
			
			// aapt resource value: 2131559007
			public const int recyclerViewDashboard = 2131559007;
			
			// aapt resource value: 2131559008
			public const int recyclerViewShipping = 2131559008;
			
			// aapt resource value: 2131559009
			public const int recyclerview = 2131559009;
			
			// aapt resource value: 2131559010
			public const int recyclerviewContracts = 2131559010;
			
			// aapt resource value: 2131559011
			public const int recyclerviewCurrent = 2131559011;
			
			// aapt resource value: 2131559012
			public const int recyclerviewInvoices = 2131559012;
			
			// aapt resource value: 2131559013
			public const int recyclerviewPrevious = 2131559013;
			
			// aapt resource value: 2131559014
			public const int recyclerview_order_detail_additionals = 2131559014;
			
			// aapt resource value: 2131559015
			public const int recyclerview_order_detail_rental_accessories = 2131559015;
			
			// aapt resource value: 2131559016
			public const int recyclerview_order_detail_rental_devices_and_bundles = 2131559016;
			
			// aapt resource value: 2131559017
			public const int recyclerview_order_detail_sale_kits = 2131559017;
			
			// aapt resource value: 2131559018
			public const int recyclerview_order_detail_sale_package = 2131559018;
			
			// aapt resource value: 2131559019
			public const int recyclerview_order_detail_sale_products = 2131559019;
			
			// aapt resource value: 2131559020
			public const int rowDashboard = 2131559020;
			
			// aapt resource value: 2131559021
			public const int rowOrderDetailIncluded = 2131559021;
			
			// aapt resource value: 2131559022
			public const int rowOrderDetailPrice = 2131559022;
			
			// aapt resource value: 2131559023
			public const int rowOrderDetailRecurringFee = 2131559023;
			
			// aapt resource value: 2131559024
			public const int service_end_value = 2131559024;
			
			// aapt resource value: 2131559025
			public const int sp_number_value = 2131559025;
			
			// aapt resource value: 2131559026
			public const int switchRememberMe = 2131559026;
			
			// aapt resource value: 2131559027
			public const int table_status = 2131559027;
			
			// aapt resource value: 2131559028
			public const int text_view_error = 2131559028;
			
			// aapt resource value: 2131559029
			public const int text_view_notification_error = 2131559029;
			
			// aapt resource value: 2131559030
			public const int textview_label = 2131559030;
			
			// aapt resource value: 2131559031
			public const int textview_value = 2131559031;
			
			// aapt resource value: 2131559032
			public const int toolbar_title = 2131559032;
			
			// aapt resource value: 2131559033
			public const int used_data_label = 2131559033;
			
			// aapt resource value: 2131559034
			public const int used_data_value = 2131559034;
			
			// aapt resource value: 2131559035
			public const int used_mins_label = 2131559035;
			
			// aapt resource value: 2131559036
			public const int used_mins_value = 2131559036;
			
			// aapt resource value: 2131559037
			public const int value_company = 2131559037;
			
			// aapt resource value: 2131559038
			public const int value_contract_usage_call_type = 2131559038;
			
			// aapt resource value: 2131559039
			public const int value_contract_usage_called_number = 2131559039;
			
			// aapt resource value: 2131559040
			public const int value_contract_usage_date = 2131559040;
			
			// aapt resource value: 2131559041
			public const int value_contract_usage_price = 2131559041;
			
			// aapt resource value: 2131559042
			public const int value_contract_usage_title = 2131559042;
			
			// aapt resource value: 2131559043
			public const int value_contract_usage_used = 2131559043;
			
			// aapt resource value: 2131559044
			public const int value_email = 2131559044;
			
			// aapt resource value: 2131559045
			public const int value_email2 = 2131559045;
			
			// aapt resource value: 2131559046
			public const int value_expires = 2131559046;
			
			// aapt resource value: 2131559047
			public const int value_industry = 2131559047;
			
			// aapt resource value: 2131559048
			public const int value_number = 2131559048;
			
			// aapt resource value: 2131559049
			public const int value_phone = 2131559049;
			
			// aapt resource value: 2131559050
			public const int value_phone2 = 2131559050;
			
			// aapt resource value: 2131559051
			public const int value_type = 2131559051;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 2131361793
			public const int abc_config_activityDefaultDur = 2131361793;
			
			// aapt resource value: 2131361794
			public const int abc_config_activityShortDur = 2131361794;
			
			// aapt resource value: 2131361798
			public const int app_bar_elevation_anim_duration = 2131361798;
			
			// aapt resource value: 2131361799
			public const int bottom_sheet_slide_duration = 2131361799;
			
			// aapt resource value: 2131361795
			public const int cancel_button_image_alpha = 2131361795;
			
			// aapt resource value: 2131361796
			public const int config_tooltipAnimTime = 2131361796;
			
			// aapt resource value: 2131361792
			public const int google_play_services_version = 2131361792;
			
			// aapt resource value: 2131361797
			public const int design_snackbar_text_max_lines = 2131361797;
			
			// aapt resource value: 2131361800
			public const int design_tab_indicator_anim_duration_ms = 2131361800;
			
			// aapt resource value: 2131361801
			public const int hide_password_duration = 2131361801;
			
			// aapt resource value: 2131361802
			public const int mtrl_btn_anim_delay_ms = 2131361802;
			
			// aapt resource value: 2131361803
			public const int mtrl_btn_anim_duration_ms = 2131361803;
			
			// aapt resource value: 2131361804
			public const int mtrl_chip_anim_duration = 2131361804;
			
			// aapt resource value: 2131361805
			public const int mtrl_tab_indicator_anim_duration_ms = 2131361805;
			
			// aapt resource value: 2131361806
			public const int show_password_duration = 2131361806;
			
			// aapt resource value: 2131361807
			public const int status_bar_notification_info_maxnum = 2131361807;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Interpolator {
			
			// aapt resource value: 2131165184
			public const int mtrl_fast_out_linear_in = 2131165184;
			
			// aapt resource value: 2131165185
			public const int mtrl_fast_out_slow_in = 2131165185;
			
			// aapt resource value: 2131165186
			public const int mtrl_linear = 2131165186;
			
			// aapt resource value: 2131165187
			public const int mtrl_linear_out_slow_in = 2131165187;
			
			static Interpolator() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Interpolator() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 2130968576
			public const int abc_action_bar_title_item = 2130968576;
			
			// aapt resource value: 2130968577
			public const int abc_action_bar_up_container = 2130968577;
			
			// aapt resource value: 2130968578
			public const int abc_action_menu_item_layout = 2130968578;
			
			// aapt resource value: 2130968579
			public const int abc_action_menu_layout = 2130968579;
			
			// aapt resource value: 2130968580
			public const int abc_action_mode_bar = 2130968580;
			
			// aapt resource value: 2130968581
			public const int abc_action_mode_close_item_material = 2130968581;
			
			// aapt resource value: 2130968582
			public const int abc_activity_chooser_view = 2130968582;
			
			// aapt resource value: 2130968583
			public const int abc_activity_chooser_view_list_item = 2130968583;
			
			// aapt resource value: 2130968584
			public const int abc_alert_dialog_button_bar_material = 2130968584;
			
			// aapt resource value: 2130968585
			public const int abc_alert_dialog_material = 2130968585;
			
			// aapt resource value: 2130968586
			public const int abc_alert_dialog_title_material = 2130968586;
			
			// aapt resource value: 2130968587
			public const int abc_cascading_menu_item_layout = 2130968587;
			
			// aapt resource value: 2130968588
			public const int abc_dialog_title_material = 2130968588;
			
			// aapt resource value: 2130968589
			public const int abc_expanded_menu_layout = 2130968589;
			
			// aapt resource value: 2130968590
			public const int abc_list_menu_item_checkbox = 2130968590;
			
			// aapt resource value: 2130968591
			public const int abc_list_menu_item_icon = 2130968591;
			
			// aapt resource value: 2130968592
			public const int abc_list_menu_item_layout = 2130968592;
			
			// aapt resource value: 2130968593
			public const int abc_list_menu_item_radio = 2130968593;
			
			// aapt resource value: 2130968594
			public const int abc_popup_menu_header_item_layout = 2130968594;
			
			// aapt resource value: 2130968595
			public const int abc_popup_menu_item_layout = 2130968595;
			
			// aapt resource value: 2130968596
			public const int abc_screen_content_include = 2130968596;
			
			// aapt resource value: 2130968597
			public const int abc_screen_simple = 2130968597;
			
			// aapt resource value: 2130968598
			public const int abc_screen_simple_overlay_action_mode = 2130968598;
			
			// aapt resource value: 2130968599
			public const int abc_screen_toolbar = 2130968599;
			
			// aapt resource value: 2130968600
			public const int abc_search_dropdown_item_icons_2line = 2130968600;
			
			// aapt resource value: 2130968601
			public const int abc_search_view = 2130968601;
			
			// aapt resource value: 2130968602
			public const int abc_select_dialog_material = 2130968602;
			
			// aapt resource value: 2130968603
			public const int abc_tooltip = 2130968603;
			
			// aapt resource value: 2130968604
			public const int activity_main = 2130968604;
			
			// aapt resource value: 2130968605
			public const int bluetoothitemlist = 2130968605;
			
			// aapt resource value: 2130968606
			public const int bluetoothListLayout = 2130968606;
			
			// aapt resource value: 2130968607
			public const int custom_alert_dialog = 2130968607;
			
			// aapt resource value: 2130968608
			public const int design_bottom_navigation_item = 2130968608;
			
			// aapt resource value: 2130968609
			public const int design_bottom_sheet_dialog = 2130968609;
			
			// aapt resource value: 2130968610
			public const int design_layout_snackbar = 2130968610;
			
			// aapt resource value: 2130968611
			public const int design_layout_snackbar_include = 2130968611;
			
			// aapt resource value: 2130968612
			public const int design_layout_tab_icon = 2130968612;
			
			// aapt resource value: 2130968613
			public const int design_layout_tab_text = 2130968613;
			
			// aapt resource value: 2130968614
			public const int design_menu_item_action_area = 2130968614;
			
			// aapt resource value: 2130968615
			public const int design_navigation_item = 2130968615;
			
			// aapt resource value: 2130968616
			public const int design_navigation_item_header = 2130968616;
			
			// aapt resource value: 2130968617
			public const int design_navigation_item_separator = 2130968617;
			
			// aapt resource value: 2130968618
			public const int design_navigation_item_subheader = 2130968618;
			
			// aapt resource value: 2130968619
			public const int design_navigation_menu = 2130968619;
			
			// aapt resource value: 2130968620
			public const int design_navigation_menu_item = 2130968620;
			
			// aapt resource value: 2130968621
			public const int design_text_input_password_icon = 2130968621;
			
			// aapt resource value: 2130968622
			public const int dialog_fragment_credit_card = 2130968622;
			
			// aapt resource value: 2130968623
			public const int dialog_fragment_customer_shipping = 2130968623;
			
			// aapt resource value: 2130968624
			public const int dialog_fragment_month_year = 2130968624;
			
			// aapt resource value: 2130968625
			public const int fragment_contract_usage = 2130968625;
			
			// aapt resource value: 2130968626
			public const int fragment_customer_contracts = 2130968626;
			
			// aapt resource value: 2130968627
			public const int fragment_customer_credit_cards = 2130968627;
			
			// aapt resource value: 2130968628
			public const int fragment_customer_order_detail = 2130968628;
			
			// aapt resource value: 2130968629
			public const int fragment_customer_order_detail_customer = 2130968629;
			
			// aapt resource value: 2130968630
			public const int fragment_customer_order_detail_shipping = 2130968630;
			
			// aapt resource value: 2130968631
			public const int fragment_customer_orders = 2130968631;
			
			// aapt resource value: 2130968632
			public const int fragment_customer_personal_info = 2130968632;
			
			// aapt resource value: 2130968633
			public const int fragment_customer_prepaids = 2130968633;
			
			// aapt resource value: 2130968634
			public const int fragment_customer_shipping = 2130968634;
			
			// aapt resource value: 2130968635
			public const int fragment_dashboard = 2130968635;
			
			// aapt resource value: 2130968636
			public const int fragment_login = 2130968636;
			
			// aapt resource value: 2130968637
			public const int fragment_tab = 2130968637;
			
			// aapt resource value: 2130968638
			public const int include_asterix = 2130968638;
			
			// aapt resource value: 2130968639
			public const int include_button = 2130968639;
			
			// aapt resource value: 2130968640
			public const int include_customer_tabs = 2130968640;
			
			// aapt resource value: 2130968641
			public const int include_loading = 2130968641;
			
			// aapt resource value: 2130968642
			public const int include_row_order_detail_total = 2130968642;
			
			// aapt resource value: 2130968643
			public const int include_title = 2130968643;
			
			// aapt resource value: 2130968644
			public const int item_contract = 2130968644;
			
			// aapt resource value: 2130968645
			public const int item_contract_usage_header = 2130968645;
			
			// aapt resource value: 2130968646
			public const int item_contract_usage_row = 2130968646;
			
			// aapt resource value: 2130968647
			public const int item_credit_card = 2130968647;
			
			// aapt resource value: 2130968648
			public const int item_dashboard = 2130968648;
			
			// aapt resource value: 2130968649
			public const int item_invoice = 2130968649;
			
			// aapt resource value: 2130968650
			public const int item_name = 2130968650;
			
			// aapt resource value: 2130968651
			public const int item_name_white = 2130968651;
			
			// aapt resource value: 2130968652
			public const int item_no_data = 2130968652;
			
			// aapt resource value: 2130968653
			public const int item_order = 2130968653;
			
			// aapt resource value: 2130968654
			public const int item_order_detail_additional = 2130968654;
			
			// aapt resource value: 2130968655
			public const int item_order_detail_product = 2130968655;
			
			// aapt resource value: 2130968656
			public const int item_order_detail_service_plan = 2130968656;
			
			// aapt resource value: 2130968657
			public const int item_prepaid = 2130968657;
			
			// aapt resource value: 2130968658
			public const int item_shipping = 2130968658;
			
			// aapt resource value: 2130968659
			public const int MainView = 2130968659;
			
			// aapt resource value: 2130968660
			public const int MenuView = 2130968660;
			
			// aapt resource value: 2130968661
			public const int mtrl_layout_snackbar = 2130968661;
			
			// aapt resource value: 2130968662
			public const int mtrl_layout_snackbar_include = 2130968662;
			
			// aapt resource value: 2130968663
			public const int navigation_header = 2130968663;
			
			// aapt resource value: 2130968664
			public const int notification = 2130968664;
			
			// aapt resource value: 2130968665
			public const int notification_action = 2130968665;
			
			// aapt resource value: 2130968666
			public const int notification_action_tombstone = 2130968666;
			
			// aapt resource value: 2130968667
			public const int notification_media_action = 2130968667;
			
			// aapt resource value: 2130968668
			public const int notification_media_cancel_action = 2130968668;
			
			// aapt resource value: 2130968669
			public const int notification_template_big_media = 2130968669;
			
			// aapt resource value: 2130968670
			public const int notification_template_big_media_custom = 2130968670;
			
			// aapt resource value: 2130968671
			public const int notification_template_big_media_narrow = 2130968671;
			
			// aapt resource value: 2130968672
			public const int notification_template_big_media_narrow_custom = 2130968672;
			
			// aapt resource value: 2130968673
			public const int notification_template_custom_big = 2130968673;
			
			// aapt resource value: 2130968674
			public const int notification_template_icon_group = 2130968674;
			
			// aapt resource value: 2130968675
			public const int notification_template_lines_media = 2130968675;
			
			// aapt resource value: 2130968676
			public const int notification_template_media = 2130968676;
			
			// aapt resource value: 2130968677
			public const int notification_template_media_custom = 2130968677;
			
			// aapt resource value: 2130968678
			public const int notification_template_part_chronometer = 2130968678;
			
			// aapt resource value: 2130968679
			public const int notification_template_part_time = 2130968679;
			
			// aapt resource value: 2130968680
			public const int select_dialog_item_material = 2130968680;
			
			// aapt resource value: 2130968681
			public const int select_dialog_multichoice_material = 2130968681;
			
			// aapt resource value: 2130968682
			public const int select_dialog_singlechoice_material = 2130968682;
			
			// aapt resource value: 2130968683
			public const int signInLayout = 2130968683;
			
			// aapt resource value: 2130968684
			public const int spinner_dropdown_item = 2130968684;
			
			// aapt resource value: 2130968685
			public const int SplashScreen = 2130968685;
			
			// aapt resource value: 2130968686
			public const int StatusView = 2130968686;
			
			// aapt resource value: 2130968687
			public const int support_simple_spinner_dropdown_item = 2130968687;
			
			// aapt resource value: 2130968688
			public const int toolbar_actionbar = 2130968688;
			
			// aapt resource value: 2130968689
			public const int dialog_fragment_country = 2130968689;
			
			// aapt resource value: 2130968690
			public const int fragment_credit_cards = 2130968690;
			
			// aapt resource value: 2130968691
			public const int fragment_customer_info = 2130968691;
			
			// aapt resource value: 2130968692
			public const int fragment_order_detail = 2130968692;
			
			// aapt resource value: 2130968693
			public const int fragment_prepaid_cards = 2130968693;
			
			// aapt resource value: 2130968694
			public const int holder_dashboard = 2130968694;
			
			// aapt resource value: 2130968695
			public const int itemCreditCard = 2130968695;
			
			// aapt resource value: 2130968696
			public const int itemOrder = 2130968696;
			
			// aapt resource value: 2130968697
			public const int itemWordButton = 2130968697;
			
			// aapt resource value: 2130968698
			public const int row_contract = 2130968698;
			
			// aapt resource value: 2130968699
			public const int row_contract_usage = 2130968699;
			
			// aapt resource value: 2130968700
			public const int row_contract_usage_item = 2130968700;
			
			// aapt resource value: 2130968701
			public const int row_country = 2130968701;
			
			// aapt resource value: 2130968702
			public const int row_customer_shipping = 2130968702;
			
			// aapt resource value: 2130968703
			public const int row_dashboard_name = 2130968703;
			
			// aapt resource value: 2130968704
			public const int row_detail_product_order_row2 = 2130968704;
			
			// aapt resource value: 2130968705
			public const int row_detail_product_order_row3 = 2130968705;
			
			// aapt resource value: 2130968706
			public const int row_invoice = 2130968706;
			
			// aapt resource value: 2130968707
			public const int row_order_additionals_name = 2130968707;
			
			// aapt resource value: 2130968708
			public const int row_prepaid_manual_wifi_item = 2130968708;
			
			// aapt resource value: 2130968709
			public const int row_status = 2130968709;
			
			// aapt resource value: 2130968710
			public const int single_button = 2130968710;
			
			// aapt resource value: 2130968711
			public const int view_main = 2130968711;
			
			// aapt resource value: 2130968712
			public const int view_menu = 2130968712;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 2131755008
			public const int navigation_drawer = 2131755008;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class Mipmap {
			
			// aapt resource value: 2130903040
			public const int icon = 2130903040;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
		
        public partial class String {
            // aapt resource value: 0x7f090019
            public const int abc_action_bar_home_description = 2131296281;
            // aapt resource value: 0x7f09001a
            public const int abc_action_bar_up_description = 2131296282;
            // aapt resource value: 0x7f09001b
            public const int abc_action_menu_overflow_description = 2131296283;
            // aapt resource value: 0x7f09001c
            public const int abc_action_mode_done = 2131296284;
            // aapt resource value: 0x7f09001d
            public const int abc_activity_chooser_view_see_all = 2131296285;
            // aapt resource value: 0x7f09001e
            public const int abc_activitychooserview_choose_application = 2131296286;
            // aapt resource value: 0x7f09001f
            public const int abc_capital_off = 2131296287;
            // aapt resource value: 0x7f090020
            public const int abc_capital_on = 2131296288;
            // aapt resource value: 0x7f090035
            public const int abc_font_family_body_1_material = 2131296309;
            // aapt resource value: 0x7f090036
            public const int abc_font_family_body_2_material = 2131296310;
            // aapt resource value: 0x7f090037
            public const int abc_font_family_button_material = 2131296311;
            // aapt resource value: 0x7f090038
            public const int abc_font_family_caption_material = 2131296312;
            // aapt resource value: 0x7f090039
            public const int abc_font_family_display_1_material = 2131296313;
            // aapt resource value: 0x7f09003a
            public const int abc_font_family_display_2_material = 2131296314;
            // aapt resource value: 0x7f09003b
            public const int abc_font_family_display_3_material = 2131296315;
            // aapt resource value: 0x7f09003c
            public const int abc_font_family_display_4_material = 2131296316;
            // aapt resource value: 0x7f09003d
            public const int abc_font_family_headline_material = 2131296317;
            // aapt resource value: 0x7f09003e
            public const int abc_font_family_menu_material = 2131296318;
            // aapt resource value: 0x7f09003f
            public const int abc_font_family_subhead_material = 2131296319;
            // aapt resource value: 0x7f090040
            public const int abc_font_family_title_material = 2131296320;
            // aapt resource value: 0x7f090021
            public const int abc_menu_alt_shortcut_label = 2131296289;
            // aapt resource value: 0x7f090022
            public const int abc_menu_ctrl_shortcut_label = 2131296290;
            // aapt resource value: 0x7f090023
            public const int abc_menu_delete_shortcut_label = 2131296291;
            // aapt resource value: 0x7f090024
            public const int abc_menu_enter_shortcut_label = 2131296292;
            // aapt resource value: 0x7f090025
            public const int abc_menu_function_shortcut_label = 2131296293;
            // aapt resource value: 0x7f090026
            public const int abc_menu_meta_shortcut_label = 2131296294;
            // aapt resource value: 0x7f090027
            public const int abc_menu_shift_shortcut_label = 2131296295;
            // aapt resource value: 0x7f090028
            public const int abc_menu_space_shortcut_label = 2131296296;
            // aapt resource value: 0x7f090029
            public const int abc_menu_sym_shortcut_label = 2131296297;
            // aapt resource value: 0x7f09002a
            public const int abc_prepend_shortcut_label = 2131296298;
            // aapt resource value: 0x7f09002b
            public const int abc_search_hint = 2131296299;
            // aapt resource value: 0x7f09002c
            public const int abc_searchview_description_clear = 2131296300;
            // aapt resource value: 0x7f09002d
            public const int abc_searchview_description_query = 2131296301;
            // aapt resource value: 0x7f09002e
            public const int abc_searchview_description_search = 2131296302;
            // aapt resource value: 0x7f09002f
            public const int abc_searchview_description_submit = 2131296303;
            // aapt resource value: 0x7f090030
            public const int abc_searchview_description_voice = 2131296304;
            // aapt resource value: 0x7f090031
            public const int abc_shareactionprovider_share_with = 2131296305;
            // aapt resource value: 0x7f090032
            public const int abc_shareactionprovider_share_with_application = 2131296306;
            // aapt resource value: 0x7f090033
            public const int abc_toolbar_collapse_description = 2131296307;
            // aapt resource value: 0x7f090055
            public const int app_name = 2131296341;
            // aapt resource value: 0x7f090041
            public const int appbar_scrolling_view_behavior = 2131296321;
            // aapt resource value: 0x7f090042
            public const int bottom_sheet_behavior = 2131296322;
            // aapt resource value: 0x7f090043
            public const int character_counter_content_description = 2131296323;
            // aapt resource value: 0x7f090044
            public const int character_counter_pattern = 2131296324;
            // aapt resource value: 0x7f090008
            public const int common_google_play_services_enable_button = 2131296264;
            // aapt resource value: 0x7f090009
            public const int common_google_play_services_enable_text = 2131296265;
            // aapt resource value: 0x7f09000a
            public const int common_google_play_services_enable_title = 2131296266;
            // aapt resource value: 0x7f09000b
            public const int common_google_play_services_install_button = 2131296267;
            // aapt resource value: 0x7f09000c
            public const int common_google_play_services_install_text = 2131296268;
            // aapt resource value: 0x7f09000d
            public const int common_google_play_services_install_title = 2131296269;
            // aapt resource value: 0x7f09000e
            public const int common_google_play_services_notification_ticker = 2131296270;
            // aapt resource value: 0x7f090007
            public const int common_google_play_services_unknown_issue = 2131296263;
            // aapt resource value: 0x7f09000f
            public const int common_google_play_services_unsupported_text = 2131296271;
            // aapt resource value: 0x7f090010
            public const int common_google_play_services_update_button = 2131296272;
            // aapt resource value: 0x7f090011
            public const int common_google_play_services_update_text = 2131296273;
            // aapt resource value: 0x7f090012
            public const int common_google_play_services_update_title = 2131296274;
            // aapt resource value: 0x7f090013
            public const int common_google_play_services_updating_text = 2131296275;
            // aapt resource value: 0x7f090014
            public const int common_google_play_services_wear_update_text = 2131296276;
            // aapt resource value: 0x7f090015
            public const int common_open_on_phone = 2131296277;
            // aapt resource value: 0x7f090016
            public const int common_signin_button_text = 2131296278;
            // aapt resource value: 0x7f090017
            public const int common_signin_button_text_long = 2131296279;
            // aapt resource value: 0x7f090002
            public const int default_web_client_id = 2131296258;
            // aapt resource value: 0x7f090051
            public const int drawer_close = 2131296337;
            // aapt resource value: 0x7f090050
            public const int drawer_open = 2131296336;
            // aapt resource value: 0x7f090052
            public const int fab_scroll_shrink_grow_autohide_behavior = 2131296338;
            // aapt resource value: 0x7f090045
            public const int fab_transformation_scrim_behavior = 2131296325;
            // aapt resource value: 0x7f090046
            public const int fab_transformation_sheet_behavior = 2131296326;
            // aapt resource value: 0x7f090018
            public const int fcm_fallback_notification_channel_label = 2131296280;
            // aapt resource value: 0x7f090003
            public const int firebase_database_url = 2131296259;
            // aapt resource value: 0x7f090000
            public const int gcm_defaultSenderId = 2131296256;
            // aapt resource value: 0x7f090004
            public const int google_api_key = 2131296260;
            // aapt resource value: 0x7f090001
            public const int google_app_id = 2131296257;
            // aapt resource value: 0x7f090005
            public const int google_crash_reporting_api_key = 2131296261;
            // aapt resource value: 0x7f090006
            public const int google_storage_bucket = 2131296262;
            // aapt resource value: 0x7f090054
            public const int hello = 2131296340;
            // aapt resource value: 0x7f090047
            public const int hide_bottom_view_on_scroll_behavior = 2131296327;
            // aapt resource value: 0x7f09004f
            public const int library_name = 2131296335;
            // aapt resource value: 0x7f090048
            public const int mtrl_chip_close_icon_content_description = 2131296328;
            // aapt resource value: 0x7f090049
            public const int password_toggle_content_description = 2131296329;
            // aapt resource value: 0x7f09004a
            public const int path_password_eye = 2131296330;
            // aapt resource value: 0x7f09004b
            public const int path_password_eye_mask_strike_through = 2131296331;
            // aapt resource value: 0x7f09004c
            public const int path_password_eye_mask_visible = 2131296332;
            // aapt resource value: 0x7f09004d
            public const int path_password_strike_through = 2131296333;
            // aapt resource value: 0x7f090034
            public const int search_menu_title = 2131296308;
            // aapt resource value: 0x7f09004e
            public const int status_bar_notification_info_overflow = 2131296334;
            // aapt resource value: 0x7f09005b
            public const int tordalor_fileprovidername = 2131296347;
            // aapt resource value: 0x7f09005a
            public const int tag_key_contract_invoice_usage = 2131296346;
            // aapt resource value: 0x7f090059
            public const int tag_key_contract_usage = 2131296345;
            // aapt resource value: 0x7f090058
            public const int tag_key_dashboard_url = 2131296344;
            // aapt resource value: 0x7f090056
            public const int tag_key_model_id = 2131296342;
            // aapt resource value: 0x7f090057
            public const int tag_key_pdf_url = 2131296343;
            // aapt resource value: 0x7f090053
            public const int view_scroll_translation_autohide_behavior = 2131296339;
            
            static String() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String() {
            }
        }
		
        public partial class Style {
            
            // aapt resource value: 0x7f0b0000
            public const int AppTheme = 2131427328;
            
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style() {
            }
        }
		
        public partial class Xml {
            
            // aapt resource value: 0x7f080000
            public const int Empty = 2131230720;
            
            // aapt resource value: 0x7f080001
            public const int file_paths = 2131230721;
            
            static Xml() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Xml() {
            }
        }
	}
}
#pragma warning restore 1591
