/*
 * Builds a camera at z = -10 with three box colliders on its centre ray and one off to the side.
 * It checks that CsRaycast, CsRaycast2 and HHPhysics.Raycast hit the nearest active box and return
 * nothing on a miss.
 */
using UnityEngine;
using Xunit;

public class RaycastTests
{
    [Fact]
    public void RayFromTheScreenHitsTheNearerActiveBoxOrNothing()
    {
        string output = Run.Script(@"
            local function find(name) return cs_Base:RunStaticFunc('UnityEngine.GameObject', 'Find', {name}, nil, nil, 'UnityEngine') end
            local cam = CsGetComponent(find('Main Camera'), CsFindType('UnityEngine.Camera'))
            local ray = CsScreenPointToRay(cam, 640, 360)
            CsPrint('hit ' .. CsGetName(CsRaycast(ray)) .. ' at ' .. table.concat({CsRaycast2(ray)}, ','))
            local hit = cs_Base:InitClass('UnityEngine.RaycastHit', nil, nil, nil, 'UnityEngine')
            CsPrint('class ' .. CsGetName(HHPhysics.Raycast(ray, hit)))
            local miss = CsScreenPointToRay(cam, 0, 0)
            CsPrint('miss ' .. tostring(CsRaycast(miss)) .. ' ' .. select('#', CsRaycast2(miss)) .. ' ' .. tostring(HHPhysics.Raycast(miss, hit)))", 2,
            setup: () =>
            {
                new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
                foreach (var (name, z) in new[] { ("Hidden", -3f), ("Near", 0f), ("Far", 5f) })
                {
                    GameObject box = new GameObject(name);
                    box.transform.position = new Vector3(0, 0, z);
                    box.AddComponent<BoxCollider>();
                    // Hidden is nearest the camera but inactive, so the ray must pass it and hit
                    // Near.
                    box.SetActive(name != "Hidden");
                }
                // Other sits at x = 5, off the centre ray, so it should not be hit.
                GameObject other = new GameObject("Other");
                other.transform.position = new Vector3(5, 0, 0);
                other.AddComponent<BoxCollider>();
            });
        // -0.5 is the camera-facing surface of Near's default unit BoxCollider centred at z = 0.
        Assert.Contains("hit Near at 0,0,-0.5", output);
        Assert.Contains("class Near", output);
        // On a miss CsRaycast gives nil, CsRaycast2 returns no values and HHPhysics.Raycast gives
        // nil.
        Assert.Contains("miss nil 0 nil", output);
    }
}
