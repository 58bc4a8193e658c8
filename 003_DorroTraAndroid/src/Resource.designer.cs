#pragma warning disable 1591

namespace DorroTra.Android {
	
	
	/// <summary>
	///  Aapt generated file that provides access to resources by their
	///  generated Java identifiers.
	/// </summary>
	public partial class Resource {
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
	}
}
#pragma warning restore 1591
