namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation
{
    #region Enumerations
    /// <summary>
    /// Names the axis to keep fixed when making a set of directions orthogonal.
    /// </summary>
    public enum OrthogonaliseWithRespectTo
    {
        X,
        Y,
        Z
    }

    /// <summary>
    /// None is the default value (0) for an unset field.
    /// </summary>
    public enum MouseAction
    {
        None,
        Pan,
        Rotate,
        Select,
        Zoom,
        ZoomToSelection,
        TransformPart,
        ShowViewWidth,
        ShowKeyboardPoint
    }

    public enum PolyLineType
    {
        FacetEdge,
        Geometry,
        Hidden,
        Invisible,
        OrphanGeometry,
        Silhouette,
        Visible,
        CurveGeometry,
        SurfaceGeometry,
        MeshedGeom,
        UserCreated
    }
    #endregion
}
