/*
 * Builds the hero view and model, links them through a messenger, and routes teardown and
 * visibility changes through the model before the base behaviour.
 */
using UnityEngine;

[System.Serializable]
public class C_GatherHero : ControlBase 
{
    private M_GatherHero _model;
    public C_GatherHero  () {}


    // build MVP::model and view
    public override void  Build( NotificationCenter _perDefinedMsger )
    {
        name 	= "M_GatherHero";
        viewer 	= BuildView( "V_GatherHero" , 5);
        modeler = BuildModel( "M_GatherHero" );

        var msger = BuildMsger( _perDefinedMsger );
        _model 	= modeler.GetComponent<M_GatherHero >();
        _model.Viewer = viewer.GetComponent<V_GatherHero >();
        _model.Msger = msger;

    }

    /// <summary>
    /// _model is set only in Build, so Build must come first; the model cleans up before the base
    /// teardown.
    /// </summary>
    public override void Destroy()
    {
        _model.M_Destroy();
        base.Destroy();
    }

    public override void SetViewerActive( bool b)
    {
        // The model is told the new visibility before the base call applies it.
        _model.M_SetPointion( b );
        base.SetViewerActive( b );
    }

}
