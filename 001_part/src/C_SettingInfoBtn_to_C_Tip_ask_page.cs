/*
 * Each controller follows one pattern: Build takes a shared NotificationCenter, gets a view
 * GameObject, creates a model GameObject, and then sets the model component's Viewer and Msger.
 * Some controllers build their own view with ControlBase.BuildView from a name string and their
 * model with BuildModel. Others receive a ready view and create their model through a local
 * BuildModelChild, which parents it under a given Transform. Build must run before any forwarding
 * method, because those methods dereference the model field that only Build assigns. Destroy
 * either removes modeler and viewer directly, or lets the model clean up first and then calls
 * ControlBase.Destroy.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Child controller that works on a view it is given, which must carry a V_SettingPage component,
/// and passes button data to its model while building.
/// </summary>
[Serializable] public class C_SettingInfoBtn : ControlBase
{
/// <summary>
/// Model component cached by Build and used again by Destroy; it is null until Build has run.
/// </summary>
private M_SettingInfoBtn _model;


/// <summary>
/// Only the model object is created here, because the view comes in as _view. Obj, info, btn_num
/// and Str go unchanged to setBtnInfo, which runs after Viewer and Msger are set, so the model has
/// both references by the time it reads the button data.
/// </summary>
public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _view, Transform parentObj, GameObject Obj, haxe.lang.DynamicObject info, int btn_num, string Str) {
	viewer = _view;
	name = "M_SettingInfoBtn";
	// The model GameObject ends up under parentObj, so destroying that parent in Unity also
	// destroys this model object.
	modeler = BuildModelChild("M_SettingInfoBtn", parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	// GetComponent finds the component only if BuildModelChild's type-name string matched the
	// M_SettingInfoBtn type; otherwise _model stays null and the next two assignments throw.
	_model = modeler.GetComponent<M_SettingInfoBtn>();
	_model.Viewer = viewer.GetComponent<V_SettingPage>();
	_model.Msger = msger;
	_model.setBtnInfo(Obj, info, btn_num, Str);
}
/// <summary>
/// Creates an empty GameObject, adds a component chosen by its type-name string, and attaches it
/// under parentObj. The GameObject's own name is fixed to "M_SettingInfoBtn", so only the component
/// type follows _ModelName.
/// </summary>
public virtual GameObject BuildModelChild(string _ModelName, Transform parentObj) {
	var go = new GameObject("M_SettingInfoBtn");
	go.AddComponent(_ModelName);
	// Setting transform.parent keeps the object's world position, not its local offset.
	go.transform.parent = parentObj;
	return go;
}
/// <summary>
/// Object.Destroy takes effect only after the current frame's update, so _model can still run
/// Setting_Destroy after both objects are scheduled. The viewer given to Build is destroyed here as
/// well, although this controller did not create it.
/// </summary>
public override void Destroy() {
	UnityEngine.Object.Destroy(modeler);
	UnityEngine.Object.Destroy(viewer);
	_model.Setting_Destroy();
}
}
/// <summary>
/// Child controller with the same wiring as C_SettingInfoBtn, but it passes no extra data: after
/// Build the model holds only its view and messenger.
/// </summary>
[Serializable] public class C_SettingKeyBoard : ControlBase
{
private M_SettingKeyBoard _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _view, Transform parentObj) {
	// viewer must be assigned before the GetComponent<V_SettingPage> lookup below reads it.
	viewer = _view;
	name = "M_SettingKeyBoard";
	modeler = BuildModelChild("M_SettingKeyBoard", parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_SettingKeyBoard>();
	_model.Viewer = viewer.GetComponent<V_SettingPage>();
	_model.Msger = msger;
}
public virtual GameObject BuildModelChild(string _ModelName, Transform parentObj) {
	var go = new GameObject("M_SettingKeyBoard");
	go.AddComponent(_ModelName);
	go.transform.parent = parentObj;
	return go;
}
public override void Destroy() {
	UnityEngine.Object.Destroy(modeler);
	UnityEngine.Object.Destroy(viewer);
	_model.Setting_Destroy();
}
}
/// <summary>
/// Child controller wired like C_SettingKeyBoard. Its Destroy removes only the two GameObjects and
/// makes no call on _model.
/// </summary>
[Serializable] public class C_SettingManage : ControlBase
{
private M_SettingManage _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _view, Transform parentObj) {
	viewer = _view;
	name = "M_SettingManage";
	modeler = BuildModelChild("M_SettingManage", parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_SettingManage>();
	_model.Viewer = viewer.GetComponent<V_SettingPage>();
	_model.Msger = msger;
}
public virtual GameObject BuildModelChild(string _ModelName, Transform parentObj) {
	var go = new GameObject("M_SettingManage");
	go.AddComponent(_ModelName);
	go.transform.parent = parentObj;
	return go;
}
public override void Destroy() {
	UnityEngine.Object.Destroy(modeler);
	UnityEngine.Object.Destroy(viewer);
}
}
/// <summary>
/// Child controller with the same build and teardown sequence as C_SettingKeyBoard, but with its
/// own model type.
/// </summary>
[Serializable] public class C_SettingPH : ControlBase
{
private M_SettingPH _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _view, Transform parentObj) {
	viewer = _view;
	name = "M_SettingPH";
	modeler = BuildModelChild("M_SettingPH", parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_SettingPH>();
	_model.Viewer = viewer.GetComponent<V_SettingPage>();
	_model.Msger = msger;
}
public virtual GameObject BuildModelChild(string _ModelName, Transform parentObj) {
	var go = new GameObject("M_SettingPH");
	go.AddComponent(_ModelName);
	go.transform.parent = parentObj;
	return go;
}
public override void Destroy() {
	UnityEngine.Object.Destroy(modeler);
	UnityEngine.Object.Destroy(viewer);
	_model.Setting_Destroy();
}
}
/// <summary>
/// Builds its own view from the name "V_SettingPage" through ControlBase.BuildView. The setting
/// child controllers in this document look up the same V_SettingPage component type on the views
/// they receive.
/// </summary>
[Serializable] public class C_SettingPage : ControlBase
{
private M_SettingPage _model;


public override void Build(NotificationCenter _perDefinedMsger) {
	viewer = BuildView("V_SettingPage", 5);
	name = "M_SettingPage";
	modeler = BuildModel("M_SettingPage");
	var msger = BuildMsger(_perDefinedMsger);
	var s = modeler.GetComponent<M_SettingPage>();
	s.Viewer = viewer.GetComponent<V_SettingPage>();
	s.Msger = msger;
}
/// <summary>
/// Removes both objects directly; no model clean-up call is made.
/// </summary>
public override void Destroy() {
	UnityEngine.Object.Destroy(modeler);
	UnityEngine.Object.Destroy(viewer);
}
}
/// <summary>
/// Child controller with the same build and teardown sequence as C_SettingKeyBoard.
/// </summary>
[Serializable] public class C_SettingSys : ControlBase
{
private M_SettingSys _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _view, Transform parentObj) {
	viewer = _view;
	name = "M_SettingSys";
	modeler = BuildModelChild("M_SettingSys", parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_SettingSys>();
	_model.Viewer = viewer.GetComponent<V_SettingPage>();
	_model.Msger = msger;
}
public virtual GameObject BuildModelChild(string _ModelName, Transform parentObj) {
	var go = new GameObject("M_SettingSys");
	go.AddComponent(_ModelName);
	go.transform.parent = parentObj;
	return go;
}
public override void Destroy() {
	UnityEngine.Object.Destroy(modeler);
	UnityEngine.Object.Destroy(viewer);
	_model.Setting_Destroy();
}
}
/// <summary>
/// Child controller with the same build and teardown sequence as C_SettingKeyBoard.
/// </summary>
[Serializable] public class C_SettingTopButton : ControlBase
{
private M_SettingTopButton _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _view, Transform parentObj) {
	viewer = _view;
	name = "M_SettingTopButton";
	modeler = BuildModelChild("M_SettingTopButton", parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_SettingTopButton>();
	_model.Viewer = viewer.GetComponent<V_SettingPage>();
	_model.Msger = msger;
}
public virtual GameObject BuildModelChild(string _ModelName, Transform parentObj) {
	var go = new GameObject("M_SettingTopButton");
	go.AddComponent(_ModelName);
	go.transform.parent = parentObj;
	return go;
}
public override void Destroy() {
	UnityEngine.Object.Destroy(modeler);
	UnityEngine.Object.Destroy(viewer);
	_model.Setting_Destroy();
}
}
/// <summary>
/// Child controller that builds like C_SettingKeyBoard; it declares no Destroy of its own, so
/// teardown comes from ControlBase.
/// </summary>
[Serializable] public class C_SettingVIP : ControlBase
{
private M_SettingVIP _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _view, Transform parentObj) {
	viewer = _view;
	name = "M_SettingVIP";
	modeler = BuildModelChild("M_SettingVIP", parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_SettingVIP>();
	_model.Viewer = viewer.GetComponent<V_SettingPage>();
	_model.Msger = msger;
}
public virtual GameObject BuildModelChild(string _ModelName, Transform parentObj) {
	var go = new GameObject("M_SettingVIP");
	go.AddComponent(_ModelName);
	go.transform.parent = parentObj;
	return go;
}
}
/// <summary>
/// Effect controller whose view is a copy of a given Transform rather than a view built from a
/// name. TimerDown and SetPos forward straight to the model.
/// </summary>
[Serializable] public class C_ShowEffect : ControlBase
{
/// <summary>
/// Public model reference, null until Build runs; TimerDown and SetPos dereference it, and outside
/// code can reach it as well.
/// </summary>
public M_ShowEffect Modeler;


/// <summary>
/// BuildView runs before GetComponent&lt;V_ShowEffect&gt;, so the copied object must already carry
/// a V_ShowEffect component, or Modeler.Viewer ends up null.
/// </summary>
public virtual void Build(NotificationCenter _perDefinedMsger, Transform trans, Transform _parent) {
	name = "M_ShowEffect";
    viewer = BuildView(trans, _parent);
	modeler = BuildModel("M_ShowEffect");
	var msger = BuildMsger(_perDefinedMsger);
	Modeler = modeler.GetComponent<M_ShowEffect>();
	Modeler.Viewer = viewer.GetComponent<V_ShowEffect>();
	Modeler.Msger = msger;
}
/// <summary>
/// _timeOut is handed to TimeOutinit unchanged; what it counts is decided by the model.
/// </summary>
public virtual void TimerDown(float _timeOut) {
	Modeler.TimeOutinit(_timeOut);
}
/// <summary>
/// Forwards the position to the model, which applies it; this controller keeps no position of its
/// own.
/// </summary>
public virtual void SetPos(Vector3 _pos) {
	Modeler.SetPosition(_pos);
}

/// <summary>
/// Instantiate makes a new copy each call and leaves trans untouched, so one template can be cloned
/// for each effect. The copy is parented under the second entry of SceneConfig.instance().Layer, so
/// that list needs at least two entries or the index throws.
/// </summary>
public virtual GameObject BuildView(Transform trans, Transform _parent)
{
    SceneConfig sceneConfig = SceneConfig.instance();
    Transform transform = GameObject.Instantiate(trans) as Transform;
    transform.parent = sceneConfig.Layer[1];
    return transform.gameObject;
}
}
/// <summary>
/// This controller keeps no model field, and it is the only one here that calls Init on its model.
/// Init runs after Viewer and Msger are assigned, so both are set by the time Init runs.
/// </summary>
[Serializable] public class C_StrengthHeroBattleArray : ControlBase
{


public override void Build(NotificationCenter _perDefinedMsger) {
	name = "M_StrengthHeroBattleArray";
	viewer = BuildView("V_StrengthHeroBattleArray", 3);
	modeler = BuildModel("M_StrengthHeroBattleArray");
	var msger = BuildMsger(_perDefinedMsger);
	var s = modeler.GetComponent<M_StrengthHeroBattleArray>();
	s.Viewer = viewer.GetComponent<V_StrengthHeroBattleArray>();
	s.Msger = msger;
	s.Init();
}
}
/// <summary>
/// Controller that builds its own view. Show forwards to the model, and Destroy lets the model
/// clean up before ControlBase.Destroy runs.
/// </summary>
[Serializable] public class C_Strengthen : ControlBase
{
private M_Strengthen _model;


public override void Build(NotificationCenter _perDefinedMsger) {
	viewer = BuildView("V_Strengthen", 3);
	name = "M_Strengthen";
	modeler = BuildModel("M_Strengthen");
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_Strengthen>();
	_model.Viewer = viewer.GetComponent<V_Strengthen>();
	_model.Msger = msger;
}
public virtual void Show() {
	_model.Show();
}
/// <summary>
/// The model's Destroy runs first, while its GameObject has not yet been handled by base.Destroy.
/// </summary>
public override void Destroy() {
	_model.Destroy();
	base.Destroy();
}
}
/// <summary>
/// Popup controller that takes a ready view, but creates its model through ControlBase.BuildModel
/// instead of parenting a new object under a given Transform.
/// </summary>
[Serializable] public class C_StrengthenCoolingPop : ControlBase
{
private M_StrengthenCoolingPop _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj) {
	viewer = _viewer;
	name = "M_StrengthenCoolingPop";
	modeler = BuildModel("M_StrengthenCoolingPop");
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_StrengthenCoolingPop>();
	_model.Viewer = viewer.GetComponent<V_StrengthenCoolingPop>();
	_model.Msger = msger;
}
public virtual void Show(int _type) {
	_model.Show(_type);
}
/// <summary>
/// data is typed object, so its shape is checked, if at all, by the model's SetContents.
/// </summary>
public virtual void SetContents(object data) {
	_model.SetContents(data);
}
}
/// <summary>
/// Controller that builds its own view; AnimaPlay is a plain pass-through to the model.
/// </summary>
[Serializable] public class C_StrengthenFail : ControlBase
{
private M_StrengthenFail _model;


public override void Build(NotificationCenter _perDefinedMsger) {
	viewer = BuildView("V_StrengthenFail", 1);
	name = "M_StrengthenFail";
	modeler = BuildModel("M_StrengthenFail");
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_StrengthenFail>();
	_model.Viewer = viewer.GetComponent<V_StrengthenFail>();
	_model.Msger = msger;
}
public virtual void AnimaPlay() {
	_model.AnimaPlay();
}
}
/// <summary>
/// Keeps the model only in a local, so nothing here calls into it after Build; Destroy simply
/// defers to ControlBase.
/// </summary>
[Serializable] public class C_StrengthenHero_Succeed : ControlBase
{


public override void Build(NotificationCenter _perDefinedMsger) {
	name = "M_StrengthenHero_Succeed";
	viewer = BuildView("V_StrengthenHero_Succeed", 4);
	modeler = BuildModel("M_StrengthenHero_Succeed");
	var msger = BuildMsger(_perDefinedMsger);
	var s = modeler.GetComponent<M_StrengthenHero_Succeed>();
	s.Viewer = viewer.GetComponent<V_StrengthenHero_Succeed>();
	s.Msger = msger;
}
public override void Destroy() {
	base.Destroy();
}
}
/// <summary>
/// Popup controller built like C_StrengthenCoolingPop; Show passes its integer type to the model
/// unchanged.
/// </summary>
[Serializable] public class C_StrengthenInstructionPop : ControlBase
{
private M_StrengthenInstructionPop _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj) {
	viewer = _viewer;
	name = "M_StrengthenInstructionPop";
	modeler = BuildModel("M_StrengthenInstructionPop");
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_StrengthenInstructionPop>();
	_model.Viewer = viewer.GetComponent<V_StrengthenInstructionPop>();
	_model.Msger = msger;
}
public virtual void Show(int _type) {
	_model.Show(_type);
}
}
/// <summary>
/// Popup controller built like C_StrengthenCoolingPop, with the same Show(int) pass-through.
/// </summary>
[Serializable] public class C_StrengthenPop : ControlBase
{
private M_StrengthenPop _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj) {
	viewer = _viewer;
	name = "M_StrengthenPop";
	modeler = BuildModel("M_StrengthenPop");
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_StrengthenPop>();
	_model.Viewer = viewer.GetComponent<V_StrengthenPop>();
	_model.Msger = msger;
}
public virtual void Show(int _type) {
	_model.Show(_type);
}
}
/// <summary>
/// Controller that builds its own view; setTextAll and AnimaPlay both need Build to have set _model
/// first.
/// </summary>
[Serializable] public class C_StrengthenSucceed : ControlBase
{
private M_StrengthenSucceed _model;


public override void Build(NotificationCenter _perDefinedMsger) {
	viewer = BuildView("V_StrengthenSucceed", 1);
	name = "M_StrengthenSucceed";
	modeler = BuildModel("M_StrengthenSucceed");
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_StrengthenSucceed>();
	_model.Viewer = viewer.GetComponent<V_StrengthenSucceed>();
	_model.Msger = msger;
}
public virtual void setTextAll(string _str) {
	_model.setTextAll(_str);
}
public virtual void AnimaPlay() {
	_model.AnimaPlay();
}
}
/// <summary>
/// Controller that builds its own view; Destroy removes the model and view objects without any
/// model clean-up call.
/// </summary>
[Serializable] public class C_Sweep : ControlBase
{
private M_Sweep _model;


public override void Build(NotificationCenter _perDefinedMsger) {
	viewer = BuildView("V_Sweep", 5);
	name = "M_Sweep";
	modeler = BuildModel("M_Sweep");
	var msger = BuildMsger(_perDefinedMsger);
	var s = modeler.GetComponent<M_Sweep>();
	s.Viewer = viewer.GetComponent<V_Sweep>();
	s.Msger = msger;
}
public override void Destroy() {
	UnityEngine.Object.Destroy(modeler);
	UnityEngine.Object.Destroy(viewer);
}
}
/// <summary>
/// One entry within a sweep view. Its view must carry a V_Sweep component, the same type C_Sweep
/// looks up on its own view.
/// </summary>
[Serializable] public class C_SweepItem : ControlBase
{
private M_SweepItem _model;


/// <summary>
/// parentObj and parent play different roles: parentObj receives the model GameObject, while
/// parent, para and index go to SweepitemInit. Items is stored as AllItem first, so the list is in
/// place before SweepitemInit runs.
/// </summary>
public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _view, Transform parentObj, GameObject parent, haxe.lang.DynamicObject para, int index, ArrayList Items) {
	viewer = _view;
	modeler = BuildModelChild("M_SweepItem", parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_SweepItem>();
	_model.Viewer = viewer.GetComponent<V_Sweep>();
	_model.Msger = msger;
	_model.AllItem = Items;
	_model.SweepitemInit(para, index, parent);
}
public virtual GameObject BuildModelChild(string _ModelName, Transform parentObj) {
	var go = new GameObject("M_SweepItem");
	go.AddComponent(_ModelName);
	go.transform.parent = parentObj;
	return go;
}
public override void Destroy() {
	UnityEngine.Object.Destroy(modeler);
	UnityEngine.Object.Destroy(viewer);
}
}
/// <summary>
/// Controller that builds its own view and routes both teardown and visibility changes through its
/// model before the ControlBase versions.
/// </summary>
[Serializable] public class C_TattooBag : ControlBase
{
private M_TattooBag _model;


public override void Build(NotificationCenter _perDefinedMsger) {
	viewer = BuildView("V_TattooBag", 5);
	name = "M_TattooBag";
	modeler = BuildModel("M_TattooBag");
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_TattooBag>();
	_model.Viewer = viewer.GetComponent<V_TattooBag>();
	_model.Msger = msger;
}
public override void Destroy() {
	_model.Destroy();
	base.Destroy();
}
/// <summary>
/// The model is told about _active before ControlBase.SetViewerActive runs, so the model acts on
/// the change before the base version does.
/// </summary>
public override void SetViewerActive(bool _active) {
	_model.SetViewerActive(_active);
	base.SetViewerActive(_active);
}
}
/// <summary>
/// Controller that builds its own view; Destroy runs the model's Destroy and then
/// ControlBase.Destroy.
/// </summary>
[Serializable] public class C_TattooBagCombine : ControlBase
{
private M_TattooBagCombine _model;


public override void Build(NotificationCenter _perDefinedMsger) {
	viewer = BuildView("V_TattooBagCombine", 3);
	name = "M_TattooBagCombine";
	modeler = BuildModel("M_TattooBagCombine");
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_TattooBagCombine>();
	_model.Viewer = viewer.GetComponent<V_TattooBagCombine>();
	_model.Msger = msger;
}
public override void Destroy() {
	_model.Destroy();
	base.Destroy();
}
}
/// <summary>
/// Child controller on a view it is given. Its BuildModelChild is private, unlike the public
/// virtual ones in the setting controllers, so subclasses cannot replace how the model object is
/// made.
/// </summary>
[Serializable] public class C_TattooBagCutSet : ControlBase
{
private M_TattooBagCutSet _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj) {
	viewer = _viewer;
	modeler = BuildModelChild("M_TattooBagCutSet", _parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_TattooBagCutSet>();
	_model.Viewer = viewer.GetComponent<V_TattooBagCutSet>();
	_model.Msger = msger;
}
private GameObject BuildModelChild(string _ModelName, Transform _parentObj) {
	var go = new GameObject("M_TattooBagCutSet");
	go.AddComponent(_ModelName);
	go.transform.parent = _parentObj;
	return go;
}
/// <summary>
/// The forwarding methods from here on pass their arguments unchanged and need Build to have run.
/// </summary>
public virtual void SetBtnShowHide(bool b) {
	_model.SetBtnShowHide(b);
}
public virtual void SetExpPool(int _expPool) {
	_model.SetExpPool(_expPool);
}
public virtual void TattooAllInit(haxe.lang.DynamicObject _tattoosInfo) {
	_model.TattooAllInit(_tattoosInfo);
}
public override void Destroy() {
	_model.Destroy();
	base.Destroy();
}
}
/// <summary>
/// Child controller for one tattoo bag entry. Its methods pass item data, drag objects and
/// selection state to the model unchanged.
/// </summary>
[Serializable] public class C_TattooBagItem : ControlBase
{
private M_TattooBagItem _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj) {
	viewer = _viewer;
	modeler = BuildModelChild("M_TattooBagItem", _parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_TattooBagItem>();
	_model.Viewer = viewer.GetComponent<V_TattooBagItem>();
	_model.Msger = msger;
}
private GameObject BuildModelChild(string _ModelName, Transform _parentObj) {
	var go = new GameObject("M_TattooBagItem");
	go.AddComponent(_ModelName);
	go.transform.parent = _parentObj;
	return go;
}
public virtual void SetTattooItemInfo(haxe.lang.DynamicObject _v, haxe.lang.DynamicObject n_v, bool flag) {
	_model.SetTattooItemInfo(_v, n_v, flag);
}
public virtual void SetDragBack(GameObject _dragBack) {
	_model.SetDragBack(_dragBack);
}
/// <summary>
/// Passes both the drag object and its The_2D_Tile_Sprite_MeshUV to the model together in one call.
/// </summary>
public virtual void SetBagItemCanDragobj(GameObject _dragObj, The_2D_Tile_Sprite_MeshUV _spriteMeshUV) {
	_model.SetBagItemCanDragobj(_dragObj, _spriteMeshUV);
}
public virtual void SetSelectFrame(int _type, bool flag) {
	_model.SetSelectFrame(_type, flag);
}
}
/// <summary>
/// Child controller on a view it is given; Destroy runs the model's Destroy before
/// ControlBase.Destroy.
/// </summary>
[Serializable] public class C_TattooHeroPropertiesPanel : ControlBase
{
private M_TattooHeroPropertiesPanel _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj) {
	viewer = _viewer;
	modeler = BuildModelChild("M_TattooHeroPropertiesPanel", _parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_TattooHeroPropertiesPanel>();
	_model.Viewer = viewer.GetComponent<V_TattooHeroPropertiesPanel>();
	_model.Msger = msger;
}
private GameObject BuildModelChild(string _ModelName, Transform _parentObj) {
	var go = new GameObject("M_TattooHeroPropertiesPanel");
	go.AddComponent(_ModelName);
	go.transform.parent = _parentObj;
	return go;
}
public override void Destroy() {
	_model.Destroy();
	base.Destroy();
}
}
/// <summary>
/// Controller that builds its own view, with model-first teardown like C_TattooBag.
/// </summary>
[Serializable] public class C_TattooShop : ControlBase
{
private M_TattooShop _model;


public override void Build(NotificationCenter _perDefinedMsger) {
	viewer = BuildView("V_TattooShop", 5);
	name = "M_TattooShop";
	modeler = BuildModel("M_TattooShop");
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_TattooShop>();
	_model.Viewer = viewer.GetComponent<V_TattooShop>();
	_model.Msger = msger;
}
public override void Destroy() {
	_model.Destroy();
	base.Destroy();
}
}
/// <summary>
/// Child controller for one shop entry. Show, Hide, SetDragBack and SetItemData forward to the
/// model, so they need Build to have run.
/// </summary>
[Serializable] public class C_TattooShopItem : ControlBase
{
private M_TattooShopItem _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj) {
	viewer = _viewer;
	modeler = BuildModelChild("M_TattooShopItem", _parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_TattooShopItem>();
	_model.Viewer = viewer.GetComponent<V_TattooShopItem>();
	_model.Msger = msger;
}
private GameObject BuildModelChild(string _ModelName, Transform _parentObj) {
	var go = new GameObject("M_TattooShopItem");
	go.AddComponent(_ModelName);
	go.transform.parent = _parentObj;
	return go;
}
public virtual void SetDragBack(GameObject _dragBack) {
	_model.SetDragBack(_dragBack);
}
public virtual void Show() {
	_model.Show();
}
public virtual void Hide() {
	_model.Hide();
}
public virtual void SetItemData(haxe.lang.DynamicObject _data) {
	_model.SetItemData(_data);
}
}
/// <summary>
/// Controller that builds its own view, with model-first teardown.
/// </summary>
[Serializable] public class C_TattooTurntable : ControlBase
{
private M_TattooTurntable _model;


public override void Build(NotificationCenter _perDefinedMsger) {
	viewer = BuildView("V_TattooTurntable", 5);
	name = "M_TattooTurntable";
	modeler = BuildModel("M_TattooTurntable");
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_TattooTurntable>();
	_model.Viewer = viewer.GetComponent<V_TattooTurntable>();
	_model.Msger = msger;
}
public override void Destroy() {
	_model.Destroy();
	base.Destroy();
}
}
/// <summary>
/// Popup controller that builds its own view. Show and Hide forward to the model, and Destroy
/// cleans up the model before calling ControlBase.Destroy.
/// </summary>
[Serializable] public class C_TattooUpgradePop : ControlBase
{
private M_TattooUpgradePop _model;


public override void Build(NotificationCenter _perDefinedMsger) {
	viewer = BuildView("V_TattooUpgradePop", 2);
	name = "M_TattooUpgradePop";
	modeler = BuildModel("M_TattooUpgradePop");
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_TattooUpgradePop>();
	_model.Viewer = viewer.GetComponent<V_TattooUpgradePop>();
	_model.Msger = msger;
}
public virtual void Show() {
	_model.Show();
}
public virtual void Hide() {
	_model.Hide();
}
public override void Destroy() {
	_model.Destroy();
	base.Destroy();
}
}
/// <summary>
/// Controller that builds its own view; Destroy removes the model and view objects directly.
/// </summary>
[Serializable] public class C_TianMing : ControlBase
{
private M_TianMing _model;


public override void Build(NotificationCenter _perDefinedMsger) {
	viewer = BuildView("V_TianMing", 5);
	name = "M_TianMing";
	modeler = BuildModel("M_TianMing");
	var msger = BuildMsger(_perDefinedMsger);
	var s = modeler.GetComponent<M_TianMing>();
	s.Viewer = viewer.GetComponent<V_TianMing>();
	s.Msger = msger;
}
public override void Destroy() {
	UnityEngine.Object.Destroy(modeler);
	UnityEngine.Object.Destroy(viewer);
}
}
/// <summary>
/// Child controller whose model GameObject is named by the caller, so objString can give each timer
/// object its own name.
/// </summary>
[Serializable] public class C_TimerDown : ControlBase
{
private M_TimerDown _model;


public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _view, Transform parentObj, string objString) {
	viewer = _view;
	modeler = BuildModelChild("M_TimerDown", objString, parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_TimerDown>();
	_model.Viewer = viewer.GetComponent<V_TimerDown>();
	_model.Msger = msger;
}
/// <summary>
/// Takes the component type and the GameObject name separately: "M_TimerDown" picks the component,
/// while _controlname becomes the object's name.
/// </summary>
public virtual GameObject BuildModelChild(string _ModelName, string _controlname, Transform parentObj) {
	var go = new GameObject(_controlname);
	go.AddComponent(_ModelName);
	go.transform.parent = parentObj;
	return go;
}
/// <summary>
/// Forwards the flag, both time values and the caller's TextMesh to Set_Timer_Down in the same
/// order.
/// </summary>
public virtual void SetTimeDonwStar(bool isStar, double timer, double tagtimer, TextMesh _txt) {
	_model.Set_Timer_Down(isStar, timer, tagtimer, _txt);
}
}
/// <summary>
/// Builds its view from "V_MainBoatTip_Ask_Page" but wires a V_MainBoat component from it. The
/// model object is named by objString and parented under parentObj.
/// </summary>
[Serializable] public class C_Tip_ask_page : ControlBase
{
private M_Tip_ask_page _model;


public virtual void Build(NotificationCenter _perDefinedMsger, Transform parentObj, string objString) {
	name = "M_MainBoatTip_Ask_Page";
	viewer = BuildView("V_MainBoatTip_Ask_Page", 6);
	// Unlike the view, the model object is attached under parentObj, with the GameObject named
	// objString and the component picked by "M_Tip_ask_page".
	modeler = BuildModelChild("M_Tip_ask_page", objString, parentObj);
	var msger = BuildMsger(_perDefinedMsger);
	_model = modeler.GetComponent<M_Tip_ask_page>();
	_model.Viewer = viewer.GetComponent<V_MainBoat>();
	_model.Msger = msger;
}
public virtual GameObject BuildModelChild(string _ModelName, string _controlname, Transform parentObj) {
	var go = new GameObject(_controlname);
	go.AddComponent(_ModelName);
	go.transform.parent = parentObj;
	return go;
}
/// <summary>
/// Passes all five arguments to set_tip_box in the same order; _model is null until Build has run.
/// </summary>
public virtual void SetTip(bool isTip, int clickNum, string textStr, string thingName, string eventFrom) {
	_model.set_tip_box(isTip, clickNum, textStr, thingName, eventFrom);
}
}
