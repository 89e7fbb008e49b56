// Stand-in for Mesh Baker's MB_MaterialAndUVRect (a material's rectangle in a baked atlas): only listed in a field.
public class MB_MaterialAndUVRect
{
}
