/*
 * Handles the player's building and digging. Each frame a ray from the main camera places two
 * markers: blockRemove in the cell that was hit and blockAdd in the empty cell in front of it.
 * BuildBlockAction and DestroyBlockAction, called from outside, act on those marker positions and
 * edit the world through the chunk that contains the cell. When GameManager.buildLine is set, the
 * first build click fixes a start cell. The showLine marker then previews a straight run along x
 * or z, and the second click fills it.
 */
using UnityEngine;
using CraftGame;

namespace CraftGame {
    public class PlayerIO : GameMoneBehaviour {

        private Camera camera;
        public Transform blockAdd;
        public Transform blockRemove;
        public Transform showLine;

        /// <summary>
        /// These are only meaningful while lineStarted is true. The start is set by the first build
        /// click in line mode.
        /// </summary>
        Vector3 lineStartPos;

        Vector3 lineEndPos;
        bool lineStarted;

        //the type of block to build
        private byte activeBlockType = 1;
        WorldScript world;

        void Start() {
            lineStarted = false;
            world = MonoSingleton<WorldScript>.GetInstance();
            camera = Camera.main;
        }

        void Update() {
            // The ray starts one unit in front of the camera and reaches 10 units.
            Ray ray = new Ray(camera.transform.position + camera.transform.forward, camera.transform.forward);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 10f)) {
                // When the hit object lies outside the range IsHitObjectColliderBox checks, the
                // markers keep their previous positions.
                if (!this.IsHitObjectColliderBox(hit.transform.position)) {
                    // Half a normal back from the hit point lands inside the hit block; half
                    // forward lands in the neighbouring empty cell. For example, hit (3.0, 5.0,
                    // 7.4) with normal (0, 1, 0) gives remove (3, 4, 8) and add (3, 5, 8), because
                    // z is rounded up rather than down.
                    Vector3 point = hit.point - (hit.normal / 2);
                    blockRemove.position = new Vector3(Mathf.Floor(point.x), Mathf.Floor(point.y), Mathf.Ceil(point.z));
                    point = hit.point + (hit.normal / 2);
                    blockAdd.position = new Vector3(Mathf.Floor(point.x), Mathf.Floor(point.y), Mathf.Ceil(point.z));

                    if (gm.buildLine) {
                        if (lineStarted) {
                            // The preview is stretched only when the aimed cell shares x or z with
                            // the start cell.
                            if ((blockAdd.position.x == lineStartPos.x) || (blockAdd.position.z == lineStartPos.z)) {
                                Vector3 dif = blockAdd.transform.position - lineStartPos;
                                if (blockAdd.position.x == lineStartPos.x) {
                                    // A line along z is |dif| + 1 cells long and sits at whichever
                                    // end has the larger z. With dif.z >= 0 that is the aimed
                                    // cell; otherwise it is the start.
                                    showLine.localScale = new Vector3(1f, showLine.localScale.y, dif.magnitude + 1f);
                                    if (dif.z >= 0) {
                                        showLine.position = lineStartPos + dif;
                                    }
                                    else {
                                        showLine.position = blockAdd.position - dif;
                                    }
                                }
                                else if (blockAdd.position.z == lineStartPos.z) {
                                    // A line along x sits at whichever end has the smaller x, by
                                    // the same trace as the z case.
                                    showLine.localScale = new Vector3(dif.magnitude + 1f, showLine.localScale.y, 1f);
                                    if (dif.x <= 0) {
                                        showLine.position = lineStartPos + dif;
                                    }
                                    else {
                                        showLine.position = blockAdd.position - dif;
                                    }
                                }
                            }
                            else {
                                // An unaligned aim shrinks the preview to the single start cell.
                                showLine.position = lineStartPos;
                                showLine.localScale = Vector3.one;
                            }

                        }
                        else {
                            // The preview is parked out of sight below the world until a start is
                            // chosen.
                            showLine.position = new Vector3(0f, -100f, 0f);
                        }
                    }
                    else {
                        // Leaving line mode discards any started line.
                        showLine.position = new Vector3(0f, -100f, 0f);
                        showLine.localScale = Vector3.one;
                        lineStartPos = Vector3.zero;
                        lineStarted = false;
                    }
                }
            }
            else {
                // With nothing in reach, both markers are parked at y = -100. BuildBlock and
                // DestroyBlock ignore negative heights.
                blockRemove.position = new Vector3(0, -100, 0);
                blockAdd.position = new Vector3(0, -100, 0);
            }
        }



        public void BuildBlockAction() {
            // In line mode, the first click records the start cell. The second click builds only
            // if it lines up on x or z, and ends the line either way.
            if (gm.buildLine) {
                if (!lineStarted) {
                    SetLineStart(blockAdd.position);
                    lineStarted = true;
                }
                else {

                    if ((blockAdd.position.x == lineStartPos.x) || (blockAdd.position.z == lineStartPos.z)) {
                        lineEndPos = blockAdd.position;
                        BuildLine(blockAdd.position);
                    }
                    lineStarted = false;
                }
            }
            else {
                BuildBlock(blockAdd.position);
            }


        }

        public void DestroyBlockAction() {
            // While a line is started, a destroy click cancels the line instead of removing a
            // block.
            if (!lineStarted) {
                DestroyBlock();
            }
            else {
                lineStarted = false;
            }
        }

        public void SetLineStart(Vector3 pPos) {
            lineStartPos = pPos;
        }

        public void BuildLine(Vector3 pEndPos) {

            // The cells are filled from pEndPos back to the start, inclusive. For example, start z
            // = 5 and end z = 8 gives dif 3 and builds z = 8, 7, 6, 5. A negative dif counts i
            // downward, so the z values rise back to the start instead.
            if (blockAdd.position.x == lineStartPos.x) {
                Vector3 difPos = lineEndPos - lineStartPos;
                if (difPos.z < 0) {
                    for (int i = 0; i >= difPos.z; i--) {
                        BuildBlock(new Vector3(pEndPos.x, pEndPos.y, pEndPos.z - i));
                    }
                }
                else {
                    for (int j = 0; j <= difPos.z; j++) {
                        BuildBlock(new Vector3(pEndPos.x, pEndPos.y, pEndPos.z - j));
                    }
                }

            }
            else if (blockAdd.position.z == lineStartPos.z) {
                Vector3 difPos = lineEndPos - lineStartPos;
                if (difPos.x < 0) {
                    for (int i = 0; i >= difPos.x; i--) {
                        BuildBlock(new Vector3(pEndPos.x - i, pEndPos.y, pEndPos.z));
                    }
                }
                else {
                    for (int j = 0; j <= difPos.x; j++) {
                        BuildBlock(new Vector3(pEndPos.x - j, pEndPos.y, pEndPos.z));
                    }
                }
            }
        }

        public void BuildBlock(Vector3 pPos) {
            // A marker parked at y = -100 aims at nothing, so nothing is built.
            if (pPos.y < 0) {
                return;
            }
            // Marker positions are already whole numbers; rounding turns them into block indices.
            int xPos = Mathf.RoundToInt(pPos.x);
            int yPos = Mathf.RoundToInt(pPos.y);
            int zPos = Mathf.RoundToInt(pPos.z);

            // GetActualChunk finds the chunk that holds the cell, which then writes the block.
            world.GetActualChunk(xPos, yPos, zPos).SetBlock(xPos, yPos, zPos, activeBlockType);
        }

        public void SetBlockType(byte pBlockType) {
            activeBlockType = pBlockType;
        }

        /// <summary>
        /// Same effect as SetBlockType.
        /// </summary>
        public void SetBlock(byte pBlockType) {
            activeBlockType = pBlockType;
        }

        public void DestroyBlock() {
            if (blockRemove.position.y < 0) {
                return;
            }
            int xPos = Mathf.RoundToInt(blockRemove.position.x);
            int yPos = Mathf.RoundToInt(blockRemove.position.y);
            int zPos = Mathf.RoundToInt(blockRemove.position.z);

            // A permeable block other than air or liquid (grass, flowers) in the add cell is removed
            // instead of the aimed block.
            // The chunk is always taken from the remove position.
            if (gm.blockManager.GetBlockType(world.map[(int)blockAdd.transform.position.x, (int)blockAdd.transform.position.y, (int)blockAdd.transform.position.z]).isPermeable()) {
                EBlockCategory category = gm.blockManager.GetBlockType(world.map[(int)blockAdd.transform.position.x, (int)blockAdd.transform.position.y, (int)blockAdd.transform.position.z]).category;
                if (category != EBlockCategory.Liquid && category != EBlockCategory.Air) {
                    world.GetActualChunk(xPos, yPos, zPos).SetBlock((int)blockAdd.transform.position.x, (int)blockAdd.transform.position.y, (int)blockAdd.transform.position.z, 0);
                }
                else {
                    world.GetActualChunk(xPos, yPos, zPos).SetBlock(xPos, yPos, zPos, 0);
                }
            }
            else {
                world.GetActualChunk(xPos, yPos, zPos).SetBlock(xPos, yPos, zPos, 0);
            }
        }

        /// <summary>
        /// Returns true when the hit object's x is below 0 or at least worldWidth - 1, or when its
        /// z is below 0 or at least worldDepth - 1. For example, with worldWidth 64, x = 63 counts
        /// as outside.
        /// </summary>
        private bool IsHitObjectColliderBox(Vector3 pObjPos) {
            if ((pObjPos.x < 0) ||
                (pObjPos.z < 0) ||
                (pObjPos.x >= gm.worldWidth - 1) ||
                (pObjPos.z >= gm.worldDepth - 1)) {
                return true;
            }
            else {
                return false;
            }
        }
    }
}
