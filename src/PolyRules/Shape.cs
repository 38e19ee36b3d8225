/*
 * Builds a nested shape on a UI canvas from ShapeBuildInstructions. BuildShape hands the
 * instructions to this object's ShapeRenderer. It then creates one child GameObject per
 * instruction child, gives it a renderer and a Shape, sizes and places it inside the parent's
 * rect, and builds it recursively. Children inherit the parent's rect transform and UV range.
 * Alpha changes and destruction walk the same child tree from the top down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BGC.Extensions;
using UnityEngine;

namespace PolyRules
{
    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(ShapeRenderer))]
    public class Shape: MonoBehaviour
    {
        /// <summary>
        /// Holds only direct child shapes. Awake fills it from the hierarchy, and each BuildShape
        /// replaces it with the shapes it creates.
        /// </summary>
        public Shape[] Children {get; private set;}
        public ShapeBuildInstructions Builder {get; private set;}
        /// <summary>
        /// NumberOfLayers only checks whether direct children exist, so this is 1 or 2 whatever the
        /// nesting depth.
        /// </summary>
        public int NumLayers => NumberOfLayers();


        public RectTransform rectTransform => (RectTransform) transform;
        private static float ChildScale => 2.7f;
        
        private ShapeRenderer shapeRenderer; // backing field
        
        /// <summary>
        /// The setter recurses through every descendant. It needs Children to be assigned, which
        /// Awake or BuildShape does, and it logs a null entry instead of stopping.
        /// </summary>
        public virtual float Alpha
        {
            get => ActiveShapeRenderer.Alpha;
            set
            {
                ActiveShapeRenderer.Alpha = value;
                for (var i = 0; i < Children.Length; i++)
                {
                    if (Children[i] != null)
                        Children[i].Alpha = value;
                    else
                        Debug.LogError($"CRITICAL ERROR: child {i} is null and breaks the game.");
                }
                
            }
        }

        /// <summary>
        /// Looked up lazily on first use. The private setter lets InitializeChildren attach a
        /// freshly added renderer before the child's Awake runs.
        /// </summary>
        public ShapeRenderer ActiveShapeRenderer
        {
            get
            {
                if (shapeRenderer == null)
                    shapeRenderer = GetComponent<ShapeRenderer>();
                return shapeRenderer;
            }
            private set => shapeRenderer = value;
        }

        public virtual void Awake()
        {
            Children = gameObject.GetComponentsInChildren<Shape>();
            List<Shape> validChildren = new List<Shape>();
            
            // Only immediate transform children that carry a Shape are kept, so grandchildren and
            // this object itself are excluded from Children.
            for (int i = 0; i < transform.childCount; i++)
            {
                Shape currentShape = transform.GetChild(i).GetComponent<Shape>();
                if (currentShape != null)
                    validChildren.Add(currentShape);
            }

            Children = validChildren.ToArray();
        }

        /// <summary>
        /// Entry point for a root shape. builder.Children must not be null. The multiplier passed
        /// down is the parent value times the smaller axis of this size: a root with
        /// parentMultiplier 1 and Large passes 1.1 to its children.
        /// </summary>
        public void BuildShape(ShapeBuildInstructions builder, float parentMultiplier = 1)
        {
            Builder = builder;
            ActiveShapeRenderer.BuildNewShape(builder);
            Children = new Shape[builder.Children.Length];
            InitializeChildren(builder, parentMultiplier * PolyRulesSizeExtensions.ToVector2(builder.SizeMultiplier).Min());
        }

        /// <summary>
        /// Used for children only. Besides building, it copies the parent's rect transform and UV
        /// range into this renderer. Unlike the public overload, the multiplier handed on is just
        /// this shape's own size factor, not a running product.
        /// </summary>
        private void BuildShape(ShapeBuildInstructions builder, RectTransform parent, Vector2 minUV, Vector2 maxUV)        
        {
            Builder = builder;
            ActiveShapeRenderer.BuildNewShape(builder);
            ActiveShapeRenderer.ParentRectTransform = parent;
            ActiveShapeRenderer.minUV = minUV;
            ActiveShapeRenderer.maxUV = maxUV;
            Children = new Shape[builder.Children.Length];
            InitializeChildren(
                builder,
                 PolyRulesSizeExtensions.ToVector2(builder.SizeMultiplier).Min());
        }

        /// <summary>
        /// Children are destroyed first, depth-first, before this GameObject is destroyed.
        /// </summary>
        public void DestroySelf()
        {
            DestroyChildren();
            Destroy(gameObject);
        }

        public void DestroyChildren()
        {
            foreach (Shape t in Children)
                t.DestroySelf();
            // Children ends as an empty array rather than null, so Alpha and NumLayers still work
            // afterward.
            Array.Clear(Children, 0, Children.Length);
            Children = Array.Empty<Shape>();
        }

        /// <summary>
        /// For each child: add the renderer components, parent it, attach a Shape with its
        /// renderer, and set its multiplier. Its rect is sized and placed before it is built,
        /// because the child's own children take their size from that rect.
        /// </summary>
        private void InitializeChildren(ShapeBuildInstructions builder, float parentSizeMultiplier)
        {
            for (int i = 0; i < builder.Children.Length; i++)
            {
                GameObject childObj = new GameObject();
                childObj.AddComponent<CanvasRenderer>();
                var childRenderer = childObj.AddComponent<ShapeRenderer>();
                childObj.transform.SetParent(transform);
                Children[i] = childObj.AddComponent<Shape>();
                Children[i].ActiveShapeRenderer = childRenderer;
                Children[i].Awake();
                Children[i].ActiveShapeRenderer.ParentMultiplier = parentSizeMultiplier;

                SetChildConstraints(builder, i, false);
                
                Children[i].BuildShape(builder.Children[i],
                    ActiveShapeRenderer.ParentRectTransform,
                    ActiveShapeRenderer.minUV,
                    ActiveShapeRenderer.maxUV);
            }
        }

        /// <summary>
        /// Width and height are the parent's rect times this shape's size factor, divided by 2 plus
        /// the child count. A 300-wide Medium parent with 2 children gives 300 / 4 = 75. A single
        /// child is centered. Otherwise s is the child width plus 20, and x is (-s/2 + (3 + 2i) s /
        /// 4n) × 2.7: with n = 2 that is -s/8 and +s/8, before scaling.
        /// </summary>
        private void SetChildConstraints(ShapeBuildInstructions builder, int childIndex, bool isFoodRules)
        {
            RectTransform rt = Children[childIndex].ActiveShapeRenderer.rectTransform;
            rt.localScale = Vector2.one * ChildScale;
            Vector2 selfModifier = PolyRulesSizeExtensions.ToVector2(builder.SizeMultiplier);
            float divisor = 2f + builder.Children.Length;
            Rect parentBounding = ActiveShapeRenderer.rectTransform.rect;
            rt.sizeDelta = new Vector2(
                parentBounding.width * selfModifier.x / divisor,
                parentBounding.height * selfModifier.y / divisor);
            
            if (builder.Children.Length == 1)
            {
                rt.localPosition = Vector3.zero;
                return;
            }

            var spreadOut = rt.rect.width + 20;
            rt.localPosition = new Vector3(
                (-spreadOut / 2 + (3f + 2 * childIndex) * spreadOut / (builder.Children.Length * 4)) * rt.localScale.x,
                0f, 0f);
        }

        private int NumberOfLayers(int count = 1)
        {
            if (Children != null && Children.Length > 0)
                count++;
            return count;
        }
        
        /// <summary>
        /// Coroutine meant to be run with StartCoroutine. It sets Alpha once per frame. Mathf.Lerp
        /// clamps its factor, so the last frame lands exactly on endAlpha. A time of 0 runs one
        /// step that sets endAlpha.
        /// </summary>
        public IEnumerator FadeAlpha(float time, float startAlpha, float endAlpha, bool isActive)
        {
            var curTime = 0f;
            do
            {
                curTime += Time.deltaTime;
                Alpha = Mathf.Lerp(startAlpha, endAlpha, curTime / time);

                yield return null;
            } while (curTime < time);
        }
    }
}
