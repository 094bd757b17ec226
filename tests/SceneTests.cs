/*
 * Builds small scenes in Run.Script's setup and lets main.lua drive bullets, seagulls, health
 * bars, particles and a viewport. Afterwards the tests read the GameObjects' transforms and
 * component state from C#. `between` snapshots state before a chosen frame, which lets a test
 * compare mid-run values with final ones. Vector checks go through Near with a 1e-3 tolerance,
 * which absorbs float rounding.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneTests
{
    const string Find = @"
        local function find(name) return cs_Base:RunStaticFunc('UnityEngine.GameObject', 'Find', {name}, nil, nil, 'UnityEngine') end
    ";

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3, "expected " + expected + " got " + actual);
    }

    [Fact]
    public void BulletFliesAnArcAndStopsAtTheTarget()
    {
        GameObject bullet = null;
        Vector3 half = Vector3.zero;
        bool activeAtHalf = false;
        // Fires one bullet from A at the origin to B at x = 10 and runs 25 frames, enough for it
        // to land.
        Run.Script(Find + @"
            local list = CsGetComponent(find('Bullets'), BulletList.GetClassType())
            CsAddBullet(list, 1, 2, 20 / 30, 2, 0, 1, 0, 0, 1, 0, find('A'), find('B'), find('Bullet'))", 25,
            setup: () =>
            {
                Make("Bullets").AddComponent<BulletList>();
                Make("A");
                Make("B", 10);
                bullet = Make("Bullet");
            },
            between: i =>
            {
                // Captures the position before the eleventh Frame call, when the arc is expected
                // at its midpoint (5,3,0).
                if (i != 11) return;
                half = bullet.transform.position;
                activeAtHalf = bullet.activeSelf;
            });
        Near(new Vector3(5, 3, 0), half);
        Assert.True(activeAtHalf);
        Near(new Vector3(10, 1, 0), bullet.transform.position);
        // At the end the bullet rests at (10,1,0) and has been deactivated.
        Assert.False(bullet.activeSelf);
    }

    [Fact]
    public void InvalidBulletByIdAndCleanAllStopBullets()
    {
        GameObject first = null, second = null, third = null;
        Vector3 stopped = Vector3.zero;
        // Three bullets share A and B; InvalidBulletById(1) runs at once, and CleanAll runs on the
        // third Update.
        Run.Script(Find + @"
            local list = CsGetComponent(find('Bullets'), BulletList.GetClassType())
            local a, b = find('A'), find('B')
            CsAddBullet(list, 1, 2, 1, 0, 0, 0, 0, 0, 0, 0, a, b, find('First'))
            CsAddBullet(list, 3, 1, 1, 0, 0, 0, 0, 0, 0, 0, a, b, find('Second'))
            CsAddBullet(list, 3, 4, 1, 0, 0, 0, 0, 0, 0, 0, a, b, find('Third'))
            list:InvalidBulletById(1)
            local n = 0
            function Update() n = n + 1 if n == 3 then list:CleanAll() end end", 6,
            setup: () =>
            {
                Make("Bullets").AddComponent<BulletList>();
                Make("A");
                Make("B", 10);
                first = Make("First");
                second = Make("Second");
                third = Make("Third");
            },
            between: i => { if (i == 4) stopped = third.transform.position; });
        Assert.False(first.activeSelf);
        Assert.False(second.activeSelf);
        // First was stopped before it moved, so it stays at the origin and inactive.
        Near(new Vector3(0, 0, 0), first.transform.position);
        Assert.False(third.activeSelf);
        // Third's position captured before frame 4 equals its final position, so CleanAll stopped
        // it between A and B.
        Near(stopped, third.transform.position);
        Assert.True(third.transform.position.x > 0 && third.transform.position.x < 10);
    }

    [Fact]
    public void SeagullCirclesItsPointLessTheHeroPosition()
    {
        GameObject gull = null;
        Run.Script(Find + @"
            local list = CsGetComponent(find('Seagulls'), SeagullList.GetClassType())
            list.animationName = 'fly'
            local done = false
            function Update()
                if not done and list.IsInit then
                    CsSetSeagull(list, 1, 4, 2, 10, 1, 5, 0.5, 0.75, 1)
                    CsSetHeroPosition(list, 3, 4)
                    done = true
                end
            end", 5,
            setup: () =>
            {
                // Gull0 has no Animation, and only Gull1 is checked.
                GameObject list = Make("Seagulls");
                list.AddComponent<SeagullList>();
                Make("Gull0").transform.parent = list.transform;
                gull = Make("Gull1");
                gull.transform.parent = list.transform;
                gull.AddComponent<Animation>();
            });
        // The expected angle uses the previous frame's time (Time.time less deltaTime) plus 1,
        // over a period of 4. The position is a radius-2 circle around x 10, z 5 at height 1, less
        // the hero position (3,4) in x and z.
        double angle = 2 * Math.PI * (Time.time - Time.deltaTime + 1) / 4;
        Near(new Vector3((float)(10 + 2 * Math.Cos(angle) - 3), 1, (float)(5 + 2 * Math.Sin(angle) - 4)), gull.transform.position);
        Near(new Vector3(0.5f, 0.75f, 1), gull.transform.localScale);
        // The animationName set from Lua is the clip that ends up playing.
        Assert.Equal("fly", gull.GetComponent<Animation>().playing);
    }

    [Fact]
    public void HpBarScaleIsTheHealthLeftHeldToOne()
    {
        GameObject full = null, quarter = null;
        // 1.5 is held to a scale of 1, and 0.25 scales x only; y and z stay 1.
        Run.Script(Find + @"
            CsSetHpBar(CsGetComponent(find('Full'), HpBar.GetClassType()), 1.5)
            CsGetComponent(find('Quarter'), HpBar.GetClassType()):SetHpBar(0.25)", 2,
            setup: () =>
            {
                full = Make("Full");
                full.AddComponent<HpBar>();
                quarter = Make("Quarter");
                quarter.AddComponent<HpBar>();
            });
        Near(new Vector3(1, 1, 1), full.transform.localScale);
        Near(new Vector3(0.25f, 1, 1), quarter.transform.localScale);
    }

    [Fact]
    public void ParticlesAreEmittedMovedClearedAndStopped()
    {
        GameObject fx = null, child = null;
        // Two particles are emitted at x 1 and 4 and shifted by 5 to 6 and 9. The child's emitter
        // is emitted into and then cleared to 0. CsStopEmit on Fx turns off emission on Fx, its
        // child and its ParticleSystem.
        Run.Script(Find + @"
            local emitterType = CsFindType('UnityEngine.ParticleEmitter')
            local moved = CsGetComponent(find('Fx'), emitterType)
            local cleared = CsGetComponentInChildren(find('Child'), emitterType)
            CsEmit(moved, 1, 2, 3, 0, 0, 0, 1, 5, 0, 0)
            CsEmit(moved, 4, 2, 3, 0, 0, 0, 1, 5, 0, 0)
            CsTranslateParticle(moved, 5)
            CsEmit(cleared, 1, 1, 1, 0, 0, 0, 1, 5, 0, 0)
            CsClearParticle(cleared)
            CsStopEmit(find('Fx'))", 2,
            setup: () =>
            {
                fx = Make("Fx");
                fx.AddComponent<ParticleEmitter>();
                fx.AddComponent<ParticleSystem>();
                child = Make("Child");
                child.AddComponent<ParticleEmitter>();
                child.transform.parent = fx.transform;
            });
        Particle[] moved = fx.GetComponent<ParticleEmitter>().particles;
        Assert.Equal(new[] { 6f, 9f }, new[] { moved[0].position.x, moved[1].position.x });
        Assert.Equal(0, child.GetComponent<ParticleEmitter>().particleCount);
        Assert.False(fx.GetComponent<ParticleEmitter>().emit);
        Assert.False(child.GetComponent<ParticleEmitter>().emit);
        Assert.False(fx.GetComponent<ParticleSystem>().enableEmission);
    }

    [Fact]
    public void ScaleParticleDoublesTheFlaggedValuesUnderAParentScaledByTwo()
    {
        ParticleEmitter emitter = null;
        ParticleAnimator animator = null;
        // An empty script: all work happens in ScaleParticle, which runs during the start and
        // frame.
        Run.Script("", 2, setup: () =>
        {
            GameObject parent = Make("Parent");
            parent.transform.localScale = new Vector3(2, 2, 2);
            GameObject fx = Make("Fx");
            fx.transform.parent = parent.transform;
            fx.transform.localScale = Vector3.one;
            emitter = fx.AddComponent<ParticleEmitter>();
            emitter.minSize = 1;
            emitter.maxSize = 3;
            emitter.worldVelocity = new Vector3(1, 0, 0);
            emitter.localVelocity = new Vector3(0, 1, 0);
            animator = fx.AddComponent<ParticleAnimator>();
            animator.force = new Vector3(0, 0, 1);
            animator.rndForce = new Vector3(1, 1, 1);
            ScaleParticle scale = fx.AddComponent<ScaleParticle>();
            // Only the flagged values double under the parent scale of 2: sizes 1 and 3 become 2
            // and 6. localVelocity and rndForce keep their values.
            scale.EmitterSize = scale.EmitterWorldV = scale.AnimatorForce = true;
        });
        Assert.Equal(new[] { 2f, 6f }, new[] { emitter.minSize, emitter.maxSize });
        Near(new Vector3(2, 0, 0), emitter.worldVelocity);
        Near(new Vector3(0, 1, 0), emitter.localVelocity);
        Near(new Vector3(0, 0, 2), animator.force);
        Near(new Vector3(1, 1, 1), animator.rndForce);
    }

    [Fact]
    public void ViewportAddedByMainLuaStartsBeforeItsFirstLateUpdateAndTakesItsRectFromTheAnchors()
    {
        GameObject viewport = null;
        // Adds UIViewport from Lua and assigns topLeft and bottomRight by reflection after
        // AddComponent. The component must still start with both anchors in place before its first
        // LateUpdate.
        string output = Run.Script(Find + @"
            local viewport = CsFindType('UIViewport')
            local ui = cs_Base:RunFunc('UnityEngine.GameObject', 'AddComponent', find('Viewport'), {viewport}, nil, nil, 'UnityEngine')
            for _, name in ipairs({'topLeft', 'bottomRight'}) do
                local field = cs_Base:RunFunc('System.Type', 'GetField', viewport, {name}, nil, nil, nil)
                cs_Base:RunFunc('System.Reflection.FieldInfo', 'SetValue', field, {ui, CsGetComponent(find(name), CsFindType('UnityEngine.Transform'))}, nil, nil, nil)
            end", 3, setup: () =>
        {
            Make("Main Camera").AddComponent<Camera>();
            viewport = Make("Viewport");
            Make("topLeft", -320 / 72f, 1);
            Make("bottomRight", 320 / 72f, -3);
        });
        // Any exception text in the output fails the test, even one logged without stopping the
        // run.
        Assert.DoesNotContain("Exception", output);
        Camera camera = viewport.GetComponent<Camera>();
        Rect r = camera.rect;
        Near(new Vector3(0.25f, 0.2f, 0), new Vector3(r.x, r.y, 0));
        Near(new Vector3(0.5f, 0.4f, 0.4f), new Vector3(r.width, r.height, camera.orthographicSize));
    }
}
