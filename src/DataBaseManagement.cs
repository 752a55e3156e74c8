/*
 * Holds session state in static fields shared across scenes: the logged-in guardian, the selected
 * school, class and player, and lists used by the play scene. Login starts a session and Logout
 * clears all of these fields.
 */
using System.Collections.Generic;
using UnityEngine;
public static class DataBaseManagement
{


      public static Responsavel responsavel;
      public static Escola escola_selecionada;
      public static Turma turma_selecionada;
      public static Jogador jogador_selecionado;

      public static List<Turma> turmas = new List<Turma>();

      public static List<Escola> escola_list_ScenaJogar = new List<Escola>();
      public static List<Responsavel> responsavel_list_SceneJogar = new List<Responsavel>();

      /// <summary>
      /// Being logged in means only that responsavel is non-null.
      /// </summary>
      public static bool isLogado()
      {
            if (responsavel != null)
            {
                  return true;
            }
            else
            {
                  return false;
            }
      }
      
      public static void Login(string nome, string email)
      {
            responsavel = new Responsavel(nome, email);
            // Login replaces the list, so anything holding the old list keeps its contents.
            // Logout's Clear instead empties the current list in place.
            turmas = new List<Turma>();
      }
      public static void Logout()
      {
            responsavel = null;
            turmas.Clear();
            escola_selecionada = null;
            turma_selecionada = null;
            jogador_selecionado = null;

            escola_list_ScenaJogar = new List<Escola>();
            responsavel_list_SceneJogar = new List<Responsavel>();
      }

      public static void setEscola(string id, string nome, string estado, string cidade){
            escola_selecionada = new Escola(id,nome,estado,cidade);

      }
      
      
}
