/*
 * Rebuilds meshes of named scene objects from a compressed JSON payload. MakeUpMesh Base64-decodes
 * and inflates the string. For each top-level JSON property it finds the active GameObject of that
 * name and gives its skinned renderer a baked copy of its mesh with new vertices and first-channel
 * UVs. Nothing is changed unless an object named GROUP_RACE_CAN exists. getHandler maps asset
 * names to bundle file names ending in .unity3d.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

namespace VELVEREN.Missing
{
    public class Target_Missing
    {
        static Dictionary<string, AssetBundle> AssetPool;//Key :asset name //AssetBundle無いと中Asset破棄されちゃう恐れがあるので
        static Dictionary<string, UnityEngine.Object> GoPool;//Key :SMR name

        /// <summary>
        /// A name holding unity_3d has that text replaced by the prefix, so "a_unity_3d" with
        /// prefix "p" gives "a_p.unity3d". A name holding cab- becomes the prefix, an underscore,
        /// its first run of 32 lowercase hex digits and .unity3d. Any other name is returned
        /// unchanged.
        /// </summary>
        static string getHandler(string asset_name, string prefix_name)
        {
            if (asset_name.Contains("unity_3d"))
            {
                return asset_name.Replace("unity_3d", prefix_name) + ".unity3d";
            }
            else if (asset_name.Contains("cab-"))
            {
                var regExp = new System.Text.RegularExpressions.Regex("([0-9a-f]{32})");
                System.Text.RegularExpressions.Match m = regExp.Match(asset_name);
                var value = m.Groups[1].ToString();
                return prefix_name + "_" + value + ".unity3d";
            }
            return asset_name;
        }

        public static void MakeUpMesh(string Target_Asset_fname)
        {
            string json = Util.DeflateEx.Decompress(Target_Asset_fname);
            var targetGo = GameObject.Find("GROUP_RACE_CAN");
            if (targetGo == null)
            {
                Debug.LogError("GROUP_RACE_CAN NULL..");
                return;
            }
            var jobj = Newtonsoft.Json.Linq.JObject.Parse(json);
            foreach(var l in jobj)
            {
                //名前
                var keyName = l.Key;
                var objct = GameObject.Find(keyName);
                if (objct == null)
                    continue;
                var smr = objct.GetComponent<SkinnedMeshRenderer>();
                if (smr == null)
                    continue;
                var mesh = new Mesh();
                // Baking copies the renderer's current posed mesh, so the new mesh keeps its
                // triangles and other data while vertices and UVs are overwritten.
                smr.BakeMesh(mesh);
                var vertsArray = l.Value["verts"];//float3の配列
                var uvsArray = l.Value["uv"];//float2の配列

                List<Vector3> verts = new List<Vector3>();
                // The flat float array is read in groups of three, with X negated to mirror the
                // mesh. Leftover values are dropped, so 7 floats give 2 vertices.
                for (int i = 0; i < vertsArray.Count() / 3;++i)
                {
                    float x = (float)vertsArray[i*3].ToObject(typeof(float)) * -1;
                    float y = (float)vertsArray[(i * 3) + 1].ToObject(typeof(float));
                    float z = (float)vertsArray[(i * 3) + 2].ToObject(typeof(float));
                    verts.Add(new Vector3(x, y, z));
                }
                List<Vector2> uvs = new List<Vector2>();
                for (int i = 0; i < uvsArray.Count() / 2; ++i)
                {
                    float u = (float)uvsArray[i * 2].ToObject(typeof(float));
                    float v = (float)uvsArray[(i * 2) + 1].ToObject(typeof(float));
                    uvs.Add(new Vector2(u, v));
                }
                mesh.SetVertices(verts);
                mesh.SetUVs(0, uvs);
                smr.sharedMesh = mesh;
            }
        }

        public static void MakeUpShader(string Target_Asset_fname, GameObject go)
        {
        }

        public static void MakeUpAnimation(string Target_Asset_fname, GameObject go)
        {
        }

        public static void Clean()
        {
        }

        static void setTransform(string Target_Asset_fname, GameObject go)
        {
        }

    }
}
